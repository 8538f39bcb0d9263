/*
 * Declares the non-parallel Configuration collection, which DialogTests also joins. The tests
 * drive FrmMain through its private handlers and methods via reflection. Each instance creates the
 * form, then redirects Txt.defaultConfigurationFile into a fresh folder. Dispose disposes the form
 * and restores the path. The tests cover startup in trial mode, saving and loading configurations,
 * restoring defaults, and dropping a file or a folder onto the window.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PDFSigner;
using Xunit;

namespace PdfSigner.Tests
{
    /// <summary>Tests that point Txt.defaultConfigurationFile elsewhere run one at a time.</summary>
    [CollectionDefinition("Configuration", DisableParallelization = true)]
    public class ConfigurationCollection { }

    /// <summary>The main window's jobs, through FrmMain's own handlers (those that show no message box).</summary>
    [Collection("Configuration")]
    public class MainWindowTests : IDisposable
    {
        readonly string saved = Txt.defaultConfigurationFile;
        readonly string folder = TestFiles.NewFolder();
        /// <summary>
        /// The form is built by a field initializer, before the constructor redirects the default
        /// configuration path. Configuration is read later, through FrmMain_Load.
        /// </summary>
        readonly FrmMain form = new FrmMain();

        public MainWindowTests()
        {
            Txt.defaultConfigurationFile = Path.Combine(folder, "default.xml");
        }

        public void Dispose()
        {
            form.Dispose();
            Txt.defaultConfigurationFile = saved;
        }

        object Call(string method, params object[] args)
        {
            // The overload is picked by the runtime types of the arguments, so none may be null.
            // The default binder still matches a handler's object sender parameter with the form.
            // For example, ("loadConfiguration", false, other) picks loadConfiguration(bool,
            // string).
            Type[] types = Array.ConvertAll(args, a => a.GetType());
            return typeof(FrmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(form, args);
        }

        T Control<T>(string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartsAsTrialWithTheDefaultConfiguration()
        {
            string config = TestFiles.MakeConfig(folder, s => s.SigningLocation = "Berlin");
            // File.Copy fails if the target exists; the fresh folder ensures that it does not.
            File.Copy(config, Txt.defaultConfigurationFile);
            Call("FrmMain_Load", form, EventArgs.Empty);
            Call("FrmMain_Shown", form, EventArgs.Empty);
            // Only the trial prefix is checked, because the remaining day count changes.
            Assert.StartsWith("PDF Signer - Expires in ", form.Text);
            Assert.Equal("Berlin", Control<TextBox>("textBoxSigningLocation").Text);
            Assert.StartsWith("Current certificate was issued to: Test Signer", Control<Label>("labelDigitalCertificateInfo").Text);
        }

        [Fact]
        public void SaveSaveAsAndLoadConfiguration()
        {
            Call("FrmMain_Load", form, EventArgs.Empty);
            Control<TextBox>("textBoxSigningLocation").Text = "Rome";
            Control<CheckBox>("checkBoxCertify").Checked = true;
            // Index 2 maps to Txt.MainForm.permitFormFilling, as the check below reads back.
            Control<ComboBox>("comboBoxCertify").SelectedIndex = 2;
            Call("saveToolStripMenuItem_Click", form, EventArgs.Empty);
            Settings settings = new Settings(Txt.defaultConfigurationFile);
            settings.ReadConfiguration();
            Assert.Equal("Rome", settings.SigningLocation);
            Assert.Equal(Txt.MainForm.permitFormFilling, settings.CertifyDocumentMethod);

            string other = Path.Combine(folder, "other.xml");
            Control<TextBox>("textBoxSigningLocation").Text = "Oslo";
            // This writes a second file, so the default configuration still holds "Rome".
            Call("saveConfiguration", other, false);
            Control<TextBox>("textBoxSigningLocation").Text = string.Empty;
            Call("loadConfiguration", false, other);
            Assert.Equal("Oslo", Control<TextBox>("textBoxSigningLocation").Text);
            // The certify combo is enabled after the load, matching the certify box saved as
            // checked.
            Assert.True(Control<ComboBox>("comboBoxCertify").Enabled);
        }

        [Fact]
        public void RestoreDefaults()
        {
            File.Copy(TestFiles.MakeConfig(folder, s => { s.SigningLocation = "Lima"; s.EncryptDocument = true; }), Txt.defaultConfigurationFile);
            Call("FrmMain_Load", form, EventArgs.Empty);
            // The single-argument overloads restore defaults in the form and then write them to
            // the default file. Both the location and the encryption set earlier must end up
            // cleared.
            Call("loadConfiguration", true);
            Call("saveConfiguration", true);
            Assert.Equal(string.Empty, Control<TextBox>("textBoxSigningLocation").Text);
            Settings settings = new Settings(Txt.defaultConfigurationFile);
            settings.ReadConfiguration();
            Assert.Equal(string.Empty, settings.SigningLocation);
            Assert.False(settings.EncryptDocument);
        }

        [Fact]
        public void DroppingAFileOrAFolderSelectsIt()
        {
            string pdf = TestFiles.MakePdf(Path.Combine(folder, "report.pdf"));
            // The drop carries one path in FileDrop format, as a file manager would send it.
            Call("FrmMain_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { pdf }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
            Assert.True(Control<RadioButton>("radioButtonSingleDocument").Checked);
            Assert.Equal(pdf, Control<TextBox>("textBoxSourcePath").Text);
            // The destination is derived in the same folder: "report.pdf" becomes
            // "report[signed].pdf".
            Assert.Equal(Path.Combine(folder, "report[signed].pdf"), Control<TextBox>("textBoxDestinationPath").Text);

            Call("FrmMain_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { folder }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
            Assert.True(Control<RadioButton>("radioButtonFolderWithDocuments").Checked);
            Assert.Equal(folder, Control<TextBox>("textBoxSourcePath").Text);
            // The folder holds only report.pdf at this point, so the status bar counts 1.
            Assert.Equal("Number of PDF documents: 1", Control<ToolStripStatusLabel>("toolStripStatusLabel").Text);
        }
    }
}

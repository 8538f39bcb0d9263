/*
 * Exercises the configuration dialogs for certificates, signature appearance, encryption and the
 * PFX password. Their private load, verify and save methods are called through reflection, and the
 * saved file is then read back with Settings and Helper.BuildPDFSignatureObject. Each test
 * instance points the static Txt.defaultConfigurationFile at config.xml in a fresh temp folder,
 * which also holds a PFX from TestFiles.MakePfx. Dispose restores the old path and deletes the
 * folder. Most tests load, then edit controls, then verify, then save, in that order.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PDFSigner;
using PDFSignDll;
using Xunit;

namespace PdfSigner.Tests
{
    /// <summary>
    /// The dialogs' own load/check/save paths, run on a temporary Txt.defaultConfigurationFile
    /// (hence the "Configuration" collection: not in parallel with other tests that change it).
    /// </summary>
    [Collection("Configuration")]
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the path in force
        /// before this test redirects it.
        /// </summary>
        readonly string savedConfigurationFile = Txt.defaultConfigurationFile;
        /// <summary>
        /// A random folder name keeps each test's files separate.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string config;
        readonly string pfx;

        public DialogTests()
        {
            Directory.CreateDirectory(folder);
            // The chained assignment redirects the program's default configuration and keeps the
            // same path for the test's own reads.
            config = Txt.defaultConfigurationFile = Path.Combine(folder, "config.xml");
            pfx = Path.Combine(folder, "test.pfx");
            TestFiles.MakePfx(pfx);
        }

        public void Dispose()
        {
            Txt.defaultConfigurationFile = savedConfigurationFile;
            // The recursive delete removes the configuration, the PFX and any image a test wrote.
            Directory.Delete(folder, true);
        }

        /// <summary>A configuration that signs with the test PFX, as FrmCertificates saves it.</summary>
        Settings UsePfx()
        {
            // Nothing is written here; callers change more values and call SaveConfiguration
            // themselves.
            Settings settings = new Settings(config);
            settings.PFXFileDigitalCertificatePath = pfx;
            settings.PFXDigitalCertificatePassword = "secret";
            return settings;
        }

        static void Call(Form form, string method)
        {
            // Names ending in _Click are event handlers, so they get a null sender and empty
            // EventArgs; other methods take no arguments. The inner exception is rethrown with its
            // original stack, so Assert.ThrowsAny sees the dialog's own exception and message.
            try { form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, method.EndsWith("_Click") ? new object[] { null, EventArgs.Empty } : null); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        static T Field<T>(Form form, string name)
        {
            // GetField returns null for an unknown name, which fails here with a
            // NullReferenceException; a control of another type fails the cast.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static Settings Read(string path)
        {
            Settings settings = new Settings(path);
            // Values missing from the file keep the defaults the constructor set.
            settings.ReadConfiguration();
            return settings;
        }

        [Fact]
        public void CertificatesSavesPfxFileThatSigns()
        {
            FrmCertificates form = new FrmCertificates();
            // Loading first means the controls the test does not touch carry stored or default
            // values into the save.
            Call(form, "loadConfiguration");
            Field<RadioButton>(form, "radioButtonPFXFile").Checked = true;
            Field<TextBox>(form, "textBoxPFXFile").Text = pfx;
            Field<TextBox>(form, "textBoxPFXPassword").Text = "secret";
            Field<CheckBox>(form, "checkBoxIncludeCRLRevocationInfo").Checked = true;
            Call(form, "verifyConfiguration");
            Call(form, "saveConfiguration");

            Settings settings = Read(config);
            Assert.False(settings.UseCertificatesFromMicrosoftStore);
            Assert.Equal(pfx, settings.PFXFileDigitalCertificatePath);
            PDFSign sign = Helper.BuildPDFSignatureObject(config);
            // This subject comes from the test PFX, so it shows that the saved path and password
            // open the right certificate.
            Assert.Equal("CN=Test Signer", sign.DigitalSignatureCertificate.Subject);
            Assert.True(sign.IncludeCRLRevocationInfo);
        }

        [Fact]
        public void CertificatesRefusesWrongPasswordAndMissingStoreChoice()
        {
            FrmCertificates form = new FrmCertificates();
            Call(form, "loadConfiguration");
            Field<TextBox>(form, "textBoxPFXFile").Text = pfx;
            Field<TextBox>(form, "textBoxPFXPassword").Text = "wrong";
            // A wrong password is caught by verifyConfiguration, before anything is saved.
            Assert.Contains("cannot be opened with this password", Assert.ThrowsAny<Exception>(() => Call(form, "verifyConfiguration")).Message);

            Field<RadioButton>(form, "radioButtonStore").Checked = true;
            Field<ListView>(form, "listViewCertificates").Items.Clear();
            // Store mode with an empty certificate list must be refused, because no certificate
            // can be selected.
            Assert.Contains("Select a digital certificate", Assert.ThrowsAny<Exception>(() => Call(form, "verifyConfiguration")).Message);
        }

        [Fact]
        public void SigAppearanceSavesPositionAndImage()
        {
            // The certificate settings are stored first; the check below shows the appearance
            // dialog's save keeps them.
            UsePfx().SaveConfiguration();
            string image = Path.Combine(folder, "sig.png");
            // These three bytes are not a real image; the check below shows the file's bytes reach
            // PDFSign unchanged.
            File.WriteAllBytes(image, new byte[] { 1, 2, 3 });

            FrmSigAppearance form = new FrmSigAppearance();
            Call(form, "loadConfiguration");
            Field<ComboBox>(form, "comboBoxSignaturePosition").Text = "Bottom Left";
            Field<CheckBox>(form, "checkBoxUseSignatureImage").Checked = true;
            Field<TextBox>(form, "textBoxSignatureImage").Text = image;
            // Index 1 maps to SignatureImageType.LEFT.
            Field<ComboBox>(form, "comboBoxSignatureImagePosition").SelectedIndex = 1;
            Field<TextBox>(form, "textBoxLabelSignedBy").Text = "By: ";
            Call(form, "verifyConfiguration");
            Call(form, "saveConfiguration");

            Assert.Equal(pfx, Read(config).PFXFileDigitalCertificatePath);
            PDFSign sign = Helper.BuildPDFSignatureObject(config);
            Assert.Equal(BasicSignatureLocation.BOTTOMLEFT, sign.SignatureBasicPosition);
            Assert.Equal(SignatureImageType.LEFT, sign.SignatureImagePosition);
            Assert.Equal(new byte[] { 1, 2, 3 }, sign.SignatureImage);
            // The signed-by label is followed by the certificate's common name.
            Assert.StartsWith("By: Test Signer", sign.SignatureText);
        }

        [Fact]
        public void SigAppearanceRefusesNonNumericPositionAndBadDateFormat()
        {
            FrmSigAppearance form = new FrmSigAppearance();
            Call(form, "loadConfiguration");
            Field<CheckBox>(form, "checkBoxCustomPosition").Checked = true;
            Field<TextBox>(form, "textBoxXCoord").Text = "12a";
            Assert.Contains("whole numbers", Assert.ThrowsAny<Exception>(() => Call(form, "verifyConfiguration")).Message);

            // X is valid again, so the next failure can only come from the date format, which has
            // an unclosed quote.
            Field<TextBox>(form, "textBoxXCoord").Text = "12";
            Field<TextBox>(form, "textBoxSigningDateFormat").Text = "yyyy'";
            Assert.Contains("date format", Assert.ThrowsAny<Exception>(() => Call(form, "verifyConfiguration")).Message);
        }

        [Fact]
        public void EncryptionSavesLevelPasswordAndRestrictions()
        {
            Settings settings = UsePfx();
            // EncryptDocument is saved before the dialog runs; the checks below show the
            // encryption dialog's save keeps it true.
            settings.EncryptDocument = true;
            settings.SaveConfiguration();

            FrmEncryption form = new FrmEncryption();
            Call(form, "loadConfiguration");
            // Index 2 maps to PDFEncryptionAlgorithm.AES_128_BIT.
            Field<ComboBox>(form, "comboBoxEncryptionLevel").SelectedIndex = 2;
            Field<TextBox>(form, "textBoxUserPassword").Text = "user";
            Field<CheckBox>(form, "checkBoxAllowPrinting").Checked = false;
            Field<CheckBox>(form, "checkBoxAllowContentCopying").Checked = true;
            Call(form, "verifyConfiguration");
            Call(form, "saveConfiguration");

            Assert.True(Read(config).EncryptDocument);
            PDFSign sign = Helper.BuildPDFSignatureObject(config);
            Assert.Equal(PDFEncryptionAlgorithm.AES_128_BIT, sign.Encryption.EncryptionAlgorithm);
            Assert.Equal("user", sign.Encryption.UserPassword);
            // With printing off and copying on, AllowCopy is the only restriction flag left.
            Assert.Equal(PDFDocumentRestrictions.AllowCopy, sign.Encryption.DocumentRestrictions);
        }

        [Fact]
        public void PfxPasswordIsGivenOnlyWhenBothTypingsMatch()
        {
            FormPFXPassword form = new FormPFXPassword();
            Field<TextBox>(form, "textBoxPassword").Text = "secret";
            Field<TextBox>(form, "textBoxConfirmPassword").Text = "secreT";
            Assert.Contains("do not match", Assert.ThrowsAny<Exception>(() => Call(form, "verifyPassword")).Message);
            // A mismatch leaves PFXPassword unset.
            Assert.Null(form.PFXPassword);

            Field<TextBox>(form, "textBoxConfirmPassword").Text = "secret";
            // OK runs the same check, this time with matching typings, and then sets
            // DialogResult.OK.
            Call(form, "buttonOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("secret", form.PFXPassword);
        }
    }
}

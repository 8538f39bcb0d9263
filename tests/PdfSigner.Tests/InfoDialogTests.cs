/*
 * Checks the file-information, About and registration forms. The tests read the forms' private
 * labels and text boxes and call their private parameterless methods through reflection. Product
 * name and version come from the program assembly's own attributes, so the About test compares
 * against the values the form displays. The registration theory also confirms that a rejected
 * serial leaves the product unregistered.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PDFSigner;
using Xunit;

namespace PdfSigner.Tests
{
    /// <summary>Document properties, About and registration dialogs, through their private load/check methods.</summary>
    public class InfoDialogTests
    {
        // Without an entry assembly Mono answers Application.ProductName/Version from the calling
        // assembly, so the tests read the program's own attributes.
        static readonly Assembly App = typeof(FrmAbout).Assembly;
        /// <summary>
        /// A missing attribute makes GetCustomAttribute return null, which fails the type
        /// initializer and with it every test in this class.
        /// </summary>
        static readonly string Product = App.GetCustomAttribute<AssemblyProductAttribute>().Product;
        static readonly string Version = App.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

        static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Call(Form form, string method)
        {
            // Only the message of the inner exception is asserted, so rethrowing it directly is
            // enough here.
            try { form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        [Fact]
        public void FileInfoShowsErrorForFileThatIsNotPdf()
        {
            string path = Path.Combine(TestFiles.NewFolder(), "text.pdf");
            File.WriteAllText(path, "not a PDF");
            // The password is irrelevant here because the file is not a PDF at all.
            using (FrmFileInfo form = new FrmFileInfo(path, "secret"))
            {
                Call(form, "loadDocumentInfo");
                Assert.StartsWith("Error: ", Field<Label>(form, "labelError").Text);
                Assert.Equal("text.pdf", Field<Label>(form, "labelFileNameValue").Text);
                // On error the file name is still shown, but the page count stays empty.
                Assert.Equal(string.Empty, Field<Label>(form, "labelPagesValue").Text);
            }
        }

        [Fact]
        public void FileInfoShowsPagesOfUnsignedPdf()
        {
            string path = TestFiles.MakePdf(Path.Combine(TestFiles.NewFolder(), "two.pdf"), 2);
            // An empty password is passed for an unencrypted document.
            using (FrmFileInfo form = new FrmFileInfo(path, string.Empty))
            {
                Call(form, "loadDocumentInfo");
                Assert.Equal(string.Empty, Field<Label>(form, "labelError").Text);
                Assert.Equal("2", Field<Label>(form, "labelPagesValue").Text);
                Assert.Equal("No digital signatures", Field<Label>(form, "labelSignatures").Text);
                Assert.Empty(Field<ListView>(form, "listViewSignatures").Items);
            }
        }

        [Fact]
        public void AboutShowsProductNameAndVersion()
        {
            using (FrmAbout form = new FrmAbout())
            {
                Assert.Equal(Product, Field<Label>(form, "labelProductName").Text);
                Assert.Equal("Version " + Version, Field<Label>(form, "labelVersion").Text);
            }
        }

        /// <summary>
        /// Whitespace alone counts as an empty serial, and the 20-digit serial is rejected as
        /// invalid.
        /// </summary>
        [Theory]
        [InlineData("  ", "Serial number cannot be empty.")]
        [InlineData("12345678901234567890", "The serial number is not valid.")]
        public void RegistrationRefusesSerial(string serial, string message)
        {
            using (FrmRegistration form = new FrmRegistration())
            {
                Field<TextBox>(form, "textBoxSerialNumber").Text = serial;
                Field<TextBox>(form, "textBoxUserName").Text = "Tester";
                Exception ex = Assert.ThrowsAny<Exception>(() => Call(form, "register"));
                Assert.Equal(message, ex.Message);
            }
            // A fresh Registration for the same product and version must still report
            // unregistered, so the rejected attempt stored nothing.
            Assert.False(new Registration(Product, Version).IsRegistered);
        }
    }
}

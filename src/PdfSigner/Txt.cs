using System;
using System.IO;

namespace PDFSigner
{
    /// <summary>
    /// Texts and names that the forms, Helper and Registration share.
    /// </summary>
    static class Txt
    {
        /// <summary>
        /// The configuration file of the current user, shared by the main window, its dialogs and
        /// the command line.
        /// </summary>
        public static string defaultConfigurationFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PDF Signer"), "PDFSignerConfiguration.xml");

        internal static string encryptionPassword = "b7e51c0d94a3f26e8d17";
        internal static string doNotEncryptUnencrypted = "5f0c83ae61d92b47e3a8";

        public static class MainForm
        {
            // Equal to the items of FrmMain's comboBoxCertify.
            public const string noChangesAllowed = "No changes allowed";
            public const string permitAnnotationFormFilling = "Permit annotations and form filling";
            public const string permitFormFilling = "Permit form filling";
            public const string certificateInfoIsNotAvailable = "Digital certificate is not available. In order to add a signature on the PDF documents, select a digital certificate.";
        }

        public static class MsgBox
        {
            public const string error = "Error";
            public const string warning = "Warning";
            public const string registration = "Registration";
            public const string purchaseRegisteredVersion = "The trial period has expired. Would you like to purchase the registered version?";
        }

        public static class TimeStamping
        {
            public const string defaultTsaServer = "http://timestamp.example/TSAServer.aspx";
        }

        public static class DigitalCertificates
        {
            // Equal to the store name that Helper.GetCertificateFromStore compares.
            public const string defaultCertificateStoreCurrentUser = "Current User";
        }
    }
}

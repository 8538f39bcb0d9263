/*
 * Keeps the program's configuration as typed properties with defaults, and moves them to and from
 * an XML file by reflection, with one child element per public property named after it.
 * Constructing the object with a path loads nothing. ReadConfiguration then overwrites the
 * defaults with whatever elements the file holds, and SaveConfiguration writes every property
 * back. Both directions use the invariant culture, so a file written under one regional setting
 * reads the same under another. A new public property is stored with no further code, but renaming
 * one leaves its old element unread.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace PDFSigner
{
    /// <summary>
    /// The configuration: every public property is one element of a plain XML file. A new object
    /// holds the defaults.
    /// </summary>
    class Settings
    {
        /// <summary>
        /// The file used by ReadConfiguration and by the parameterless SaveConfiguration. It is set
        /// only here, and the other SaveConfiguration overload writes elsewhere without changing
        /// it.
        /// </summary>
        private readonly string path;

        /// <summary>
        /// Only records the path: the properties keep their defaults until ReadConfiguration is
        /// called.
        /// </summary>
        public Settings(string path)
        {
            this.path = path;
        }

        #region documents
        public bool SignFolder { get; set; } = false;
        public string SignSourceFolderPath { get; set; } = string.Empty;
        public string SignDestinationFolderPath { get; set; } = string.Empty;
        public bool RequirePDFPassword { get; set; } = false;
        public string PDFPassword { get; set; } = string.Empty;
        #endregion

        #region signature
        public string SigningReason { get; set; } = "I am the author of this document";
        public string SigningLocation { get; set; } = string.Empty;
        public bool CertifyDocument { get; set; } = false;
        public string CertifyDocumentMethod { get; set; } = Txt.MainForm.noChangesAllowed;
        public string DigitalSignatureHashAlgorithm { get; set; } = "SHA256";
        public bool VisibleSignatureBox { get; set; } = true;
        public bool TimestampDocument { get; set; } = false;
        public bool EncryptDocument { get; set; } = false;
        #endregion

        #region certificate
        public bool UseCertificatesFromMicrosoftStore { get; set; } = false;
        public string PFXFileDigitalCertificatePath { get; set; } = string.Empty;
        public string PFXDigitalCertificatePassword { get; set; } = string.Empty;
        public string CertificateStore { get; set; } = Txt.DigitalCertificates.defaultCertificateStoreCurrentUser;
        public string MicrosoftStoreDigitalCertificateThumbprint { get; set; } = string.Empty;
        public bool UseSmartCardPIN { get; set; } = false;
        public string SmartCardPIN { get; set; } = string.Empty;
        public bool IncludeCRLRevocationInfo { get; set; } = false;
        #endregion

        #region time stamping
        public string TimeStampServerURL { get; set; } = Txt.TimeStamping.defaultTsaServer;
        public bool TimeStampRequiresAuthentication { get; set; } = false;
        public string TimeStampUserName { get; set; } = string.Empty;
        public string TimeStampServerPassword { get; set; } = string.Empty;
        public bool TimeStampRequiresPolicy { get; set; } = false;
        public string TimeStampPolicy { get; set; } = string.Empty;
        public bool TimeStampUseNonce { get; set; } = false;
        public string TimeStampHashAlgorithm { get; set; } = "SHA1";
        public bool ApplyPadesLtv { get; set; } = false;
        #endregion

        #region encryption
        public int EncryptionLevel { get; set; } = 0;
        public string EncryptionUserPassword { get; set; } = string.Empty;
        public string EncryptionOwnerPassword { get; set; } = string.Empty;
        public bool EncryptionAllowPrinting { get; set; } = true;
        public bool EncryptionAllowContentCopying { get; set; } = false;
        public bool EncryptionAllowContentCopyingForAccessibility { get; set; } = false;
        public bool EncryptionAllowDocumentAssembly { get; set; } = false;
        public bool EncryptionAllowFillingOfFormFields { get; set; } = false;
        #endregion

        #region appearance
        public string SignaturePage { get; set; } = "First Page";
        public string SignaturePosition { get; set; } = "Top Right";
        public bool LargeSignatureBox { get; set; } = false;
        public bool CustomPosition { get; set; } = false;
        /// <summary>
        /// The box geometry is kept as text, so ReadConfiguration accepts any string here and
        /// nothing checks that it is numeric until a caller parses it.
        /// </summary>
        public string XCoord { get; set; } = "100";
        public string YCoord { get; set; } = "100";
        public string Width { get; set; } = "200";
        public string Height { get; set; } = "80";
        public bool AdobeSignatureStatus { get; set; } = false;
        public bool UseSignatureImage { get; set; } = false;
        public string SignatureImage { get; set; } = string.Empty;
        public int SignatureImagePosition { get; set; } = 0;
        public bool UseSignatureFontSize { get; set; } = false;
        /// <summary>
        /// Written and read with the invariant culture, so 10.5 is stored as "10.5" even where the
        /// machine's decimal separator is a comma.
        /// </summary>
        public decimal SignatureFontSize { get; set; } = 10;
        public bool TextDirectionRightToLeft { get; set; } = false;
        public string StandardFont { get; set; } = "Helvetica";
        public bool UseCustomFont { get; set; } = false;
        public string CustomFont { get; set; } = string.Empty;
        public bool SaveAsPDFA { get; set; } = false;
        public bool AddLabels { get; set; } = true;
        public string LabelSignedBy { get; set; } = "Signed by: ";
        public string LabelReason { get; set; } = "Reason: ";
        public string LabelLocation { get; set; } = "Location: ";
        public string LabelSigningDate { get; set; } = "Date: ";
        public bool AddName { get; set; } = true;
        public bool AddEntireSubject { get; set; } = false;
        public bool AddReason { get; set; } = true;
        public bool AddLocation { get; set; } = false;
        public bool AddSigningDate { get; set; } = true;
        public string SigningDateFormat { get; set; } = "yyyy.MM.dd HH:mm:ss";
        public bool AddCustomText { get; set; } = false;
        public string SignatureCustomText { get; set; } = string.Empty;
        #endregion

        /// <summary>
        /// Reads the file. A file that does not exist yet keeps the defaults, and so does an
        /// element it lacks.
        /// </summary>
        public void ReadConfiguration()
        {
            // A file that does not exist is not an error: every default stays, and a later
            // SaveConfiguration creates the file.
            if (!File.Exists(path)) return;
            // The root element's name is not checked; only its direct children are read. Malformed
            // XML makes XDocument.Load throw, and the exception reaches the caller.
            XElement root = XDocument.Load(path).Root;
            // GetProperties yields only public properties, so the private path field is never read
            // from or written to the file.
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                // Elements that match no property are ignored, and a property with no element
                // keeps its current value.
                XElement element = root.Element(property.Name);
                // Conversion follows the property's type, e.g. "True" or "false" for a bool, "2"
                // for an int, "10.5" for a decimal. A value that cannot be converted throws and
                // ends the read, so properties already set keep their new values and the rest keep
                // their previous ones.
                if (element != null)
                    property.SetValue(this, Convert.ChangeType(element.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes to the path given to the constructor.
        /// </summary>
        public void SaveConfiguration()
        {
            SaveConfiguration(path);
        }

        /// <summary>
        /// Writes every public property to the given path, replacing any file there. The object's
        /// own path is not changed, so this can write a copy elsewhere.
        /// </summary>
        public void SaveConfiguration(string path)
        {
            // ReadConfiguration does not require this root name; it only looks at the children.
            XElement root = new XElement("Configuration");
            // Convert.ToString with the invariant culture writes a bool as "True" or "False",
            // which ReadConfiguration converts back. A null string becomes an empty element and
            // reads back as the empty string.
            foreach (PropertyInfo property in GetType().GetProperties())
                root.Add(new XElement(property.Name, Convert.ToString(property.GetValue(this), System.Globalization.CultureInfo.InvariantCulture)));
            // GetFullPath comes first so that a bare file name still yields a folder (the current
            // one). GetDirectoryName of a bare name gives an empty string, which CreateDirectory
            // rejects.
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            // Creates any missing folders, e.g. the "PDF Signer" folder of
            // Txt.defaultConfigurationFile on the first save, and does nothing when the folder
            // already exists.
            Directory.CreateDirectory(folder);
            new XDocument(root).Save(path);
        }
    }
}

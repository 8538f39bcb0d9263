// Part of the stand-in for the signing class library (see PDFSignDll.csproj): the option types
// that PDF Signer sets on PDFSign.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace PDFSignDll
{
    public enum DigestAlgorithm { SHA1, SHA256, SHA384, SHA512 }

    public enum CertifyMethod { NO_CHANGES_ALLOWED, PERMIT_FORM_FILLING, PERMIT_ANNOTATION_FORM_FILLING }

    public enum BasicSignatureLocation { TOPRIGHT, TOPMIDDLE, TOPLEFT, BOTTOMRIGHT, BOTTOMMIDDLE, BOTTOMLEFT }

    public enum SignatureImageType { BACKGROUND, LEFT, RIGHT }

    public enum TextDirection { LEFT_TO_RIGHT, RIGHT_TO_LEFT }

    public enum PDFEncryptionMethod { NONE, ENCRYPTION_PDF }

    /// <summary>Values are the indexes of the encryption dialog's list.</summary>
    public enum PDFEncryptionAlgorithm { RC4_40_BIT, RC4_128_BIT, AES_128_BIT }

    [Flags]
    public enum PDFDocumentRestrictions
    {
        AllowPrinting = 1,
        AllowCopy = 2,
        AllowAccessibility = 4,
        AllowAssembly = 8,
        AllowFillInForms = 16
    }

    /// <summary>A signature that a loaded document already holds.</summary>
    public class PdfDigitalSignature
    {
        public string Name { get; internal set; }
        public string SignedBy { get; internal set; }
        public DateTime SigningTime { get; internal set; }
        public bool IsValid { get; internal set; }
    }

    public class DocumentProperties
    {
        public string Password { get; set; }
        public int NumberOfPages { get; internal set; }
        public List<PdfDigitalSignature> DigitalSignatures { get; internal set; } = new List<PdfDigitalSignature>();
    }

    public class PdfEncryption
    {
        public PDFEncryptionMethod EncryptionMethod { get; set; }
        public PDFDocumentRestrictions DocumentRestrictions { get; set; }
        public string UserPassword { get; set; }
        public string OwnerPassword { get; set; }
        public PDFEncryptionAlgorithm EncryptionAlgorithm { get; set; }
    }

    public partial class TimeStamping
    {
        public Uri ServerURL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public Oid PolicyOID { get; set; }
        public bool UseNonce { get; set; }
        public DigestAlgorithm HashAlgorithm { get; set; }
    }
}

// Stand-in for the signing class library's PDFSign class (see PDFSignDll.csproj): loads a PDF and
// signs it with iTextSharp.LGPLv2.Core and BouncyCastle.
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;

namespace PDFSignDll
{
    public partial class PDFSign
    {
        /// <summary>The loaded document as it was given (still encrypted where it was).</summary>
        internal byte[] documentBytes;

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public PdfEncryption Encryption { get; } = new PdfEncryption();
        public TimeStamping TimeStamping { get; } = new TimeStamping();

        public X509Certificate2 DigitalSignatureCertificate { get; set; }
        public X509Certificate2[] DigitalSignatureCertificateChain { get; set; }
        public string SmartCardPIN { get; set; }
        public string DoNotEncryptUnencrypted { get; set; }
        public bool IncludeCRLRevocationInfo { get; set; }
        public string SigningReason { get; set; }
        public string SigningLocation { get; set; }
        public CertifyMethod? CertifySignature { get; set; }
        public DigestAlgorithm HashAlgorithm { get; set; } = DigestAlgorithm.SHA256;

        public bool VisibleSignature { get; set; } = true;
        public int SignaturePage { get; set; } = 1;
        public bool SignatureToAllPages { get; set; }
        public Rectangle SignaturePosition { get; set; }
        public BasicSignatureLocation SignatureBasicPosition { get; set; }
        public bool SignatureLargeBox { get; set; }
        public string SignatureText { get; set; }
        public string DefaultFontName { get; set; }
        public string FontFile { get; set; }
        public int FontSize { get; set; }
        public TextDirection TextDirection { get; set; }
        public byte[] SignatureImage { get; set; }
        public SignatureImageType SignatureImagePosition { get; set; }
        public bool OldStyleAdobeSignature { get; set; }
        public bool SaveAsPDFA { get; set; }

        public void LoadPDFDocument(string path) { throw new NotImplementedException(); }
        public void LoadPDFDocument(byte[] pdf) { throw new NotImplementedException(); }
        public byte[] ApplyDigitalSignature() { throw new NotImplementedException(); }
        public static X509Certificate2[] GetChain(X509Certificate2 certificate) { throw new NotImplementedException(); }
        public static X509Certificate2[] GetChain(string pfxPath, string password) { throw new NotImplementedException(); }
    }
}

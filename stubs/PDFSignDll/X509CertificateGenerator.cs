// Stand-in for the signing class library's self-signed certificate generator (see PDFSignDll.csproj).
using System;

namespace PDFSignDll
{
    public enum SubjectType { Country, Email, Title, OrganizationalUnit, Organization, CommonName }
    public enum KeySize { _1024_bits, _2048_bits }
    public enum SignatureAlgorithm { SHA1WithRSA, SHA256WithRSA, SHA512WithRSA }
    public enum CertificateKeyUsage { DigitalSignature, NonRepudiation, KeyEncipherment, DataEncipherment }
    public enum CertificateEnhancedKeyUsage { EmailProtection, ClientAuthentication, AdobeAuthenticDocuments }

    public class CertificateExtensions
    {
        public bool EnhancedKeyUsageIsCritical { get; set; }
        public void AddKeyUsage(CertificateKeyUsage usage) { throw new NotImplementedException(); }
        public void AddEnhancedKeyUsage(CertificateEnhancedKeyUsage usage) { throw new NotImplementedException(); }
    }

    public class X509CertificateGenerator
    {
        public string DoNotCreateCert { get; set; }
        public KeySize KeySize { get; set; }
        public SignatureAlgorithm SignatureAlgorithm { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public CertificateExtensions Extensions { get; } = new CertificateExtensions();
        public void AddToSubject(SubjectType type, string value) { throw new NotImplementedException(); }
        public byte[] GenerateCertificate(string password, bool unused) { throw new NotImplementedException(); }
    }
}

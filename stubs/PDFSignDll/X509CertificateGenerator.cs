// Stand-in for the signing class library's self-signed certificate generator (see PDFSignDll.csproj).
using System;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace PDFSignDll
{
    public enum SubjectType { Country, Email, Title, OrganizationalUnit, Organization, CommonName }
    public enum KeySize { _1024_bits, _2048_bits }
    public enum SignatureAlgorithm { SHA1WithRSA, SHA256WithRSA, SHA512WithRSA }
    public enum CertificateKeyUsage { DigitalSignature, NonRepudiation, KeyEncipherment, DataEncipherment }
    public enum CertificateEnhancedKeyUsage { EmailProtection, ClientAuthentication, AdobeAuthenticDocuments }

    public class CertificateExtensions
    {
        static readonly int[] keyUsageBits = { KeyUsage.DigitalSignature, KeyUsage.NonRepudiation, KeyUsage.KeyEncipherment, KeyUsage.DataEncipherment };
        static readonly string[] ekuOids = { "1.3.6.1.5.5.7.3.4", "1.3.6.1.5.5.7.3.2", "1.2.840.113583.1.1.5" };
        internal int KeyUsageBits;
        internal readonly List<DerObjectIdentifier> EnhancedKeyUsages = new List<DerObjectIdentifier>();

        public bool EnhancedKeyUsageIsCritical { get; set; }
        public void AddKeyUsage(CertificateKeyUsage usage) { KeyUsageBits |= keyUsageBits[(int)usage]; }
        public void AddEnhancedKeyUsage(CertificateEnhancedKeyUsage usage) { EnhancedKeyUsages.Add(new DerObjectIdentifier(ekuOids[(int)usage])); }
    }

    public class X509CertificateGenerator
    {
        static readonly DerObjectIdentifier[] subjectOids = { X509Name.C, X509Name.EmailAddress, X509Name.T, X509Name.OU, X509Name.O, X509Name.CN };
        readonly List<DerObjectIdentifier> oids = new List<DerObjectIdentifier>();
        readonly List<string> values = new List<string>();

        public string DoNotCreateCert { get; set; }
        public KeySize KeySize { get; set; }
        public SignatureAlgorithm SignatureAlgorithm { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public CertificateExtensions Extensions { get; } = new CertificateExtensions();

        public void AddToSubject(SubjectType type, string value)
        {
            oids.Add(subjectOids[(int)type]);
            values.Add(value);
        }

        /// <summary>Self-signed certificate with its RSA private key as PKCS#12 bytes protected by password.</summary>
        public byte[] GenerateCertificate(string password, bool unused)
        {
            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator keyGen = new RsaKeyPairGenerator();
            keyGen.Init(new KeyGenerationParameters(random, KeySize == KeySize._2048_bits ? 2048 : 1024));
            AsymmetricCipherKeyPair keys = keyGen.GenerateKeyPair();

            X509Name subject = new X509Name(oids, values);
            X509V3CertificateGenerator gen = new X509V3CertificateGenerator();
            gen.SetSerialNumber(new BigInteger(64, random).Add(BigInteger.One));
            gen.SetIssuerDN(subject);
            gen.SetSubjectDN(subject);
            gen.SetNotBefore(ValidFrom.ToUniversalTime());
            gen.SetNotAfter(ValidTo.ToUniversalTime());
            gen.SetPublicKey(keys.Public);
            if (Extensions.KeyUsageBits != 0)
                gen.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(Extensions.KeyUsageBits));
            if (Extensions.EnhancedKeyUsages.Count > 0)
                gen.AddExtension(X509Extensions.ExtendedKeyUsage, Extensions.EnhancedKeyUsageIsCritical, new ExtendedKeyUsage(Extensions.EnhancedKeyUsages));
            X509Certificate certificate = gen.Generate(new Asn1SignatureFactory(SignatureAlgorithm.ToString().ToUpperInvariant(), keys.Private, random));

            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (MemoryStream stream = new MemoryStream())
            {
                store.Save(stream, password.ToCharArray(), random);
                return stream.ToArray();
            }
        }
    }
}

using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PDFSigner;

namespace PdfSigner.Tests
{
    /// <summary>Makes the PDFs, PFX certificates and configuration files the tests sign with.</summary>
    static class TestFiles
    {
        public const string PfxPassword = "secret";

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pdfsigner-tests", Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string MakePdf(string path, int pages = 1)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int i = 1; i <= pages; i++)
                {
                    if (i > 1) document.NewPage();
                    document.Add(new Paragraph("Page " + i));
                }
                document.Close();
            }
            return path;
        }

        public static string MakePfx(string path, string commonName = "Test Signer")
        {
            RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            X509Name name = new X509Name("CN=" + commonName);
            X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(pair.Public);
            Org.BouncyCastle.X509.X509Certificate certificate = generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", pair.Private));
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(pair.Private), new[] { new X509CertificateEntry(certificate) });
            using (FileStream stream = new FileStream(path, FileMode.Create))
                store.Save(stream, PfxPassword.ToCharArray(), new SecureRandom());
            return path;
        }

        /// <summary>A configuration naming a new PFX certificate, saved at folder/config.xml.</summary>
        public static string MakeConfig(string folder, Action<Settings> change = null)
        {
            string path = Path.Combine(folder, "config.xml");
            Settings settings = new Settings(path);
            settings.PFXFileDigitalCertificatePath = MakePfx(Path.Combine(folder, "signer.pfx"));
            settings.PFXDigitalCertificatePassword = PfxPassword;
            if (change != null) change(settings);
            settings.SaveConfiguration();
            return path;
        }
    }
}

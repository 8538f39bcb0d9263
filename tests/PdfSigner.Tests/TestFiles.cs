/*
 * Builds throwaway inputs for the signing tests: a fresh temporary folder, a PDF with a chosen
 * number of pages, a self-signed PFX certificate protected by the shared test password, and a
 * saved configuration that points at such a certificate. MakeConfig ties these together: it
 * generates the PFX inside the given folder, fills in the certificate settings, lets the caller
 * change them and then writes the file.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PDFSignDll;
using PDFSigner;

namespace PdfSigner.Tests
{
    /// <summary>Makes the PDFs, PFX certificates and configuration files the tests sign with.</summary>
    static class TestFiles
    {
        public const string PfxPassword = "secret";

        public static string NewFolder()
        {
            // The random final segment gives every call its own folder, so files from different
            // tests never overwrite each other.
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
                    // A new page is started before every page except the first, so pages = 3 gives
                    // three pages reading "Page 1" to "Page 3".
                    if (i > 1) document.NewPage();
                    document.Add(new Paragraph("Page " + i));
                }
                // Closing the document writes the rest of the PDF while the stream is still open,
                // before the using block disposes it.
                document.Close();
            }
            return path;
        }

        public static string MakePfx(string path, string commonName = "Test Signer")
        {
            X509CertificateGenerator generator = new X509CertificateGenerator();
            generator.AddToSubject(SubjectType.CommonName, commonName);
            generator.KeySize = KeySize._2048_bits;
            generator.SignatureAlgorithm = SignatureAlgorithm.SHA256WithRSA;
            // The validity period starts a day in the past and ends a year ahead, so the
            // certificate is already valid when a test signs with it.
            generator.ValidFrom = DateTime.Now.AddDays(-1);
            generator.ValidTo = DateTime.Now.AddYears(1);
            File.WriteAllBytes(path, generator.GenerateCertificate(PfxPassword, false));
            return path;
        }

        /// <summary>A configuration naming a new PFX certificate, saved at folder/config.xml.</summary>
        public static string MakeConfig(string folder, Action<Settings> change = null)
        {
            string path = Path.Combine(folder, "config.xml");
            Settings settings = new Settings(path);
            settings.PFXFileDigitalCertificatePath = MakePfx(Path.Combine(folder, "signer.pfx"));
            settings.PFXDigitalCertificatePassword = PfxPassword;
            // The change runs after the defaults are set and before saving, so it can override
            // them and its values end up in the saved file.
            if (change != null) change(settings);
            settings.SaveConfiguration();
            return path;
        }
    }
}

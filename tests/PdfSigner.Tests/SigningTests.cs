/*
 * Signs generated PDFs the way the program does: a Settings file, Helper.BuildPDFSignatureObject,
 * then PDFSign load and sign. The results are reopened with iTextSharp and BouncyCastle to check
 * digests, certification level, encryption, widget placement, appearance layers, error messages
 * and embedded CRLs. One RSA key pair and one PFX are made once and shared by all tests. Each test
 * instance gets its own temp folder, where Sign writes in.pdf and Signer writes config.xml, so
 * repeated calls within one test overwrite those files.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PDFSigner;
using PDFSignDll;
using Xunit;

namespace PdfSigner.Tests
{
    public class SigningTests
    {
        private const string PfxPassword = "pfx-pass";
        /// <summary>
        /// Static initializers run in textual order, so Keys exists before MakePfx uses it for Pfx.
        /// </summary>
        private static readonly AsymmetricCipherKeyPair Keys = NewKeys();
        private static readonly string Pfx = MakePfx(null);
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        private static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return generator.GenerateKeyPair();
        }

        /// <summary>A self-signed PFX; with crlUrl the certificate names it as CRL distribution point.</summary>
        private static string MakePfx(string crlUrl)
        {
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=Test Signer, O=Tests");
            // The serial comes from the clock, so PFXs made at different moments get different
            // serial numbers.
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.Now.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // NotBefore is set a day back so the certificate is already valid when signing starts.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            generator.SetPublicKey(Keys.Public);
            // The CRL distribution point is added as a non-critical extension holding one URI.
            if (crlUrl != null)
                generator.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(new[] { new DistributionPoint(
                    new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, crlUrl))), null, null) }));
            X509Certificate certificate = generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", Keys.Private));
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            // The private key is stored under the alias "signer" with a one-certificate chain.
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(Keys.Private), new[] { new X509CertificateEntry(certificate) });
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pfx");
            // The PFX is protected with PfxPassword, the same password Signer writes into the
            // configuration.
            using (FileStream file = File.Create(path)) store.Save(file, PfxPassword.ToCharArray(), new SecureRandom());
            return path;
        }

        private static byte[] MakePdf(int pages, string ownerPassword = null)
        {
            using (var output = new MemoryStream())
            {
                var document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, output);
                // Encryption must be set before Open. The source gets the user password "user",
                // the given owner password, and printing permission.
                if (ownerPassword != null) writer.SetEncryption(PdfWriter.STANDARD_ENCRYPTION_128, "user", ownerPassword, PdfWriter.ALLOW_PRINTING);
                document.Open();
                for (int k = 1; k <= pages; k++)
                {
                    // NewPage is called only between pages, so the document has exactly as many
                    // pages as requested.
                    if (k > 1) document.NewPage();
                    document.Add(new Paragraph("Page " + k));
                }
                document.Close();
                // Close also closes the MemoryStream, but ToArray still returns its bytes.
                return output.ToArray();
            }
        }

        /// <summary>Goes the program's own way: configuration file, Helper, load, sign.</summary>
        private PDFSign Signer(Action<Settings> configure, string pfx = null)
        {
            string config = Path.Combine(folder, "config.xml");
            // The shared PFX is used unless a test passes its own; both use PfxPassword.
            var settings = new Settings(config) { PFXFileDigitalCertificatePath = pfx ?? Pfx, PFXDigitalCertificatePassword = PfxPassword };
            // configure may be null, which keeps the defaults.
            configure?.Invoke(settings);
            settings.SaveConfiguration();
            return Helper.BuildPDFSignatureObject(config);
        }

        private byte[] Sign(Action<Settings> configure, byte[] pdf = null, string pfx = null)
        {
            string source = Path.Combine(folder, "in.pdf");
            // The default input is a one-page document.
            File.WriteAllBytes(source, pdf ?? MakePdf(1));
            PDFSign signer = Signer(configure, pfx);
            signer.LoadPDFDocument(source);
            return signer.ApplyDigitalSignature();
        }

        private static PdfPkcs7 Verified(PdfReader reader, string name = null)
        {
            AcroFields fields = reader.AcroFields;
            // Without a name, the signature listed last is checked. A PKCS#7 that fails Verify
            // fails the test here.
            PdfPkcs7 pkcs7 = fields.VerifySignature(name ?? fields.GetSignatureNames().Last());
            Assert.True(pkcs7.Verify());
            return pkcs7;
        }

        private static float[] WidgetRect(PdfReader reader, int page)
        {
            PdfArray annots = reader.GetPageN(page).GetAsArray(PdfName.Annots);
            // The page's last annotation is taken as the signature widget; MakePdf adds no other
            // annotations.
            PdfArray rect = ((PdfDictionary)PdfReader.GetPdfObject(annots[annots.Size - 1])).GetAsArray(PdfName.Rect);
            // The rectangle is returned as lower-left x, lower-left y, upper-right x, upper-right
            // y.
            return Enumerable.Range(0, 4).Select(k => rect.GetAsNumber(k).FloatValue).ToArray();
        }

        [Theory]
        [InlineData("SHA1", "SHA1")]
        [InlineData("SHA256", "SHA256")]
        [InlineData("SHA384", "SHA384")]
        [InlineData("SHA512", "SHA512")]
        [InlineData("MD5", "SHA1")]
        public void SignatureVerifiesWithTheConfiguredDigest(string configured, string expected)
        {
            byte[] signed = Sign(s => s.DigitalSignatureHashAlgorithm = configured);
            PdfPkcs7 pkcs7 = Verified(new PdfReader(signed));
            Assert.Equal(expected, pkcs7.GetHashAlgorithm());
            // This reason appears when none is configured.
            Assert.Equal("I am the author of this document", pkcs7.Reason);
        }

        [Fact]
        public void SignedDocumentLoadsWithItsSignatureAndSignsAgainInAppendMode()
        {
            byte[] once = Sign(null);
            // The already signed bytes are signed a second time.
            byte[] twice = Sign(null, once);
            var loaded = new PDFSign();
            loaded.LoadPDFDocument(twice);
            Assert.Equal(2, loaded.DocumentProperties.DigitalSignatures.Count);
            Assert.All(loaded.DocumentProperties.DigitalSignatures, d => Assert.True(d.IsValid));
            Assert.Equal("Test Signer", loaded.DocumentProperties.DigitalSignatures[0].SignedBy);
            // The first output is an exact prefix of the second, so the second signature was
            // appended as an incremental update.
            Assert.Equal(once, twice.Take(once.Length).ToArray());
        }

        [Theory]
        [InlineData(Txt.MainForm.noChangesAllowed, PdfSignatureAppearance.CERTIFIED_NO_CHANGES_ALLOWED)]
        [InlineData(Txt.MainForm.permitFormFilling, PdfSignatureAppearance.CERTIFIED_FORM_FILLING)]
        [InlineData(Txt.MainForm.permitAnnotationFormFilling, PdfSignatureAppearance.CERTIFIED_FORM_FILLING_AND_ANNOTATIONS)]
        public void CertificationLevelFollowsTheMethod(string method, int level)
        {
            var reader = new PdfReader(Sign(s => { s.CertifyDocument = true; s.CertifyDocumentMethod = method; }));
            Verified(reader);
            // The catalog's DocMDP permission points to the signature reference. Its
            // TransformParams P value must equal iTextSharp's constant for the configured method.
            PdfDictionary docMdp = reader.Catalog.GetAsDict(PdfName.Perms).GetAsDict(new PdfName("DocMDP"));
            PdfDictionary reference = (PdfDictionary)PdfReader.GetPdfObject(docMdp.GetAsArray(PdfName.Reference)[0]);
            Assert.Equal(level, reference.GetAsDict(PdfName.Transformparams).GetAsNumber(PdfName.P).IntValue);
        }

        [Fact]
        public void EncryptedOutputNeedsTheUserPasswordAndKeepsPermissions()
        {
            Action<Settings> encrypt = s =>
            {
                s.EncryptDocument = true;
                s.EncryptionLevel = (int)PDFEncryptionAlgorithm.AES_128_BIT;
                s.EncryptionUserPassword = "open";
                s.EncryptionOwnerPassword = "owner";
                s.EncryptionAllowContentCopying = true;
            };
            byte[] signed = Sign(encrypt);
            // Encrypting an input that is already signed is refused. The inner Sign(null) supplies
            // such an input.
            Assert.Contains("already holds digital signatures", Assert.ThrowsAny<Exception>(() => Sign(encrypt, Sign(null))).Message);
            // The encrypted output cannot be opened without a password.
            Assert.ThrowsAny<Exception>(() => new PdfReader(signed));
            var reader = new PdfReader(signed, System.Text.Encoding.ASCII.GetBytes("open"));
            // Masking three flags shows printing and copying allowed and assembly not allowed.
            Assert.Equal(PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY, reader.Permissions & (PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY | PdfWriter.ALLOW_ASSEMBLY));
            // The owner password also opens the file, and the signature still verifies.
            Verified(new PdfReader(signed, System.Text.Encoding.ASCII.GetBytes("owner")));
        }

        [Fact]
        public void BoxGoesToTheConfiguredPageAndPosition()
        {
            var custom = new PdfReader(Sign(s => { s.CustomPosition = true; s.XCoord = "50"; s.YCoord = "70"; s.Width = "150"; s.Height = "40"; }, MakePdf(2)));
            Verified(custom);
            // The custom box starts at x 50, y 70 and is 150 by 40, giving 50, 70, 50+150=200 and
            // 70+40=110.
            Assert.Equal(new float[] { 50, 70, 200, 110 }, WidgetRect(custom, 1));
            // No page was configured, so only page 1 gets a widget.
            Assert.Null(custom.GetPageN(2).GetAsArray(PdfName.Annots));

            var last = new PdfReader(Sign(s => { s.SignaturePage = "Last Page"; s.SignaturePosition = "Bottom Left"; s.LargeSignatureBox = true; }, MakePdf(3)));
            Verified(last);
            Assert.Null(last.GetPageN(1).GetAsArray(PdfName.Annots));
            // Bottom left on the last of three pages with the large box gives 20, 20, 320, 120: a
            // 300 by 100 box with a 20-point margin.
            Assert.Equal(new float[] { 20, 20, 320, 120 }, WidgetRect(last, 3));
        }

        [Fact]
        public void AllPagesShowOneValidSignature()
        {
            var reader = new PdfReader(Sign(s => { s.SignaturePage = "All Pages"; s.SignaturePosition = "Top Middle"; }, MakePdf(3)));
            Assert.Single(reader.AcroFields.GetSignatureNames());
            Verified(reader);
            AcroFields.Item item = reader.AcroFields.GetFieldItem(reader.AcroFields.GetSignatureNames()[0]);
            // One signature field has a widget on each page, and GetPage maps widget indexes 0, 1
            // and 2 to pages 1, 2 and 3.
            Assert.Equal(new[] { 1, 2, 3 }, Enumerable.Range(0, item.Size).Select(item.GetPage));
            // Every page's widget has the same rectangle as page 1.
            Assert.All(Enumerable.Range(1, 3), p => Assert.Equal(WidgetRect(reader, 1), WidgetRect(reader, p)));
        }

        [Theory]
        [InlineData(0, false, true)]
        [InlineData(1, true, false)]
        [InlineData(2, false, false)]
        public void AppearanceOptionsKeepTheSignatureValid(int imagePosition, bool rightToLeft, bool oldStyle)
        {
            string image = Path.Combine(folder, "sign.png");
            // A blank 40 by 20 PNG gives the appearance a real image to embed.
            using (var bitmap = new System.Drawing.Bitmap(40, 20)) bitmap.Save(image, ImageFormat.Png);
            var reader = new PdfReader(Sign(s =>
            {
                s.UseSignatureImage = true;
                s.SignatureImage = image;
                s.SignatureImagePosition = imagePosition;
                s.TextDirectionRightToLeft = rightToLeft;
                s.AdobeSignatureStatus = oldStyle;
                s.UseSignatureFontSize = true;
                s.StandardFont = "Times-Roman";
            }));
            Verified(reader);
            // The n1 layer is present only when AdobeSignatureStatus is on.
            Assert.Equal(oldStyle, HasLayer(reader, "n1"));
        }

        private static bool HasLayer(PdfReader reader, string layer)
        {
            // This follows page 1's last widget to its normal appearance, then its FRM XObject,
            // then that form's XObject resources, where the named layer should be.
            PdfArray annots = reader.GetPageN(1).GetAsArray(PdfName.Annots);
            var widget = (PdfDictionary)PdfReader.GetPdfObject(annots[annots.Size - 1]);
            var normal = (PdfDictionary)PdfReader.GetPdfObject(widget.GetAsDict(PdfName.Ap).Get(PdfName.N));
            var frm = (PdfDictionary)PdfReader.GetPdfObject(normal.GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject).Get(new PdfName("FRM")));
            return frm.GetAsDict(PdfName.Resources).GetAsDict(PdfName.Xobject).Contains(new PdfName(layer));
        }

        [Fact]
        public void MissingFilesAndBadSourcesAreErrors()
        {
            Assert.Equal("Signature image file not exists.", Assert.ThrowsAny<Exception>(() => Sign(s => { s.UseSignatureImage = true; s.SignatureImage = "/nonexistent.png"; })).Message);
            Assert.Equal("Custom font file not exists.", Assert.ThrowsAny<Exception>(() => Sign(s => { s.UseCustomFont = true; s.CustomFont = "/nonexistent.ttf"; })).Message);
            Exception notPdf = Assert.ThrowsAny<Exception>(() => Sign(null, System.Text.Encoding.ASCII.GetBytes("plain text, no PDF")));
            Assert.StartsWith("The PDF document cannot be opened", notPdf.Message);
            // The thumbprint "00" matches no store certificate, so building the signer fails
            // before any document is loaded.
            Exception noCertificate = Assert.ThrowsAny<Exception>(() => Signer(s => { s.UseCertificatesFromMicrosoftStore = true; s.MicrosoftStoreDigitalCertificateThumbprint = "00"; }));
            Assert.Equal("Digital signature certificate is not valid.", noCertificate.Message);
        }

        [Fact]
        public void EncryptedSourceOpensWithItsPassword()
        {
            byte[] source = MakePdf(2, "secret");
            // The source is encrypted, so signing it without a password fails.
            Assert.ThrowsAny<Exception>(() => Sign(null, source));
            // The source's owner password opens it. The check below shows that the same password
            // also opens the signed result.
            byte[] signed = Sign(s => { s.RequirePDFPassword = true; s.PDFPassword = "secret"; }, source);
            Verified(new PdfReader(signed, System.Text.Encoding.ASCII.GetBytes("secret")));
        }

        [Fact]
        public void TrialTextIsWrittenOnEveryPageBeforeSigning()
        {
            string source = Path.Combine(folder, "trial.pdf");
            File.WriteAllBytes(source, MakePdf(2));
            PDFSign signer = Signer(null);
            signer.LoadPDFDocument(source);
            var insert = new PdfInsertObject();
            insert.LoadPdfDocument(source);
            insert.AddText(Helper.GetDemoMessageText());
            // The stamped bytes from PdfInsertObject replace the document loaded earlier, so the
            // signature covers the trial text.
            signer.LoadPDFDocument(insert.InsertObjects());
            var reader = new PdfReader(signer.ApplyDigitalSignature());
            Verified(reader);
            // GetPageContent returns each page's decoded content stream, so the trial text can be
            // searched as plain ASCII.
            Assert.All(new[] { 1, 2 }, p => Assert.Contains("Signed with an unregistered", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(p))));
        }

        [Fact]
        public void CrlsFromTheDistributionPointGoIntoTheSignature()
        {
            // Binding to port 0 gets a free loopback port, which is released straight away.
            // Nothing serves the URL until the listener below starts.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/ca.crl";
            port.Stop();
            string pfx = MakePfx(url);
            // With nothing listening, signing with CRL info fails, and the error names the
            // distribution point URL.
            Assert.Contains(url, Assert.ThrowsAny<Exception>(() => Sign(s => s.IncludeCRLRevocationInfo = true, null, pfx)).Message);

            var crlGenerator = new X509V2CrlGenerator();
            crlGenerator.SetIssuerDN(new X509Name("CN=Test Signer, O=Tests"));
            crlGenerator.SetThisUpdate(DateTime.UtcNow);
            crlGenerator.SetNextUpdate(DateTime.UtcNow.AddDays(1));
            // The CRL is issued under the certificate's own name and signed with the same key; it
            // lists no revoked certificates.
            byte[] crl = crlGenerator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", Keys.Private)).GetEncoded();
            using (var listener = new HttpListener())
            {
                // The listener prefix is the URL without the file name, so it ends with a slash.
                listener.Prefixes.Add(url.Replace("ca.crl", ""));
                listener.Start();
                // A single BeginGetContext answers exactly one request, whatever its path under
                // the prefix, with the CRL bytes.
                listener.BeginGetContext(r => { var c = listener.EndGetContext(r); c.Response.OutputStream.Write(crl, 0, crl.Length); c.Response.Close(); }, null);
                var reader = new PdfReader(Sign(s => s.IncludeCRLRevocationInfo = true, null, pfx));
                Verified(reader);
                byte[] contents = reader.AcroFields.GetSignatureDictionary(reader.AcroFields.GetSignatureNames()[0]).GetAsString(PdfName.Contents).GetOriginalBytes();
                // The signature's Contents are parsed as CMS, which must carry exactly one CRL; a
                // null selector matches all of them.
                Assert.Single(new CmsSignedData(contents).GetCrls().EnumerateMatches(null));
            }
        }
    }
}

// Stand-in for the signing class library's PDFSign class (see PDFSignDll.csproj): loads a PDF and
// signs it with iTextSharp.LGPLv2.Core and BouncyCastle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml.xmp;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;
using Rectangle = System.Drawing.Rectangle;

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

        public void LoadPDFDocument(string path)
        {
            LoadPDFDocument(File.ReadAllBytes(path));
        }

        public void LoadPDFDocument(byte[] pdf)
        {
            PdfReader reader = OpenReader(pdf, DocumentProperties.Password);
            try
            {
                var signatures = new List<PdfDigitalSignature>();
                AcroFields fields = reader.AcroFields;
                foreach (string name in fields.GetSignatureNames())
                {
                    PdfPkcs7 pkcs7 = fields.VerifySignature(name);
                    signatures.Add(new PdfDigitalSignature
                    {
                        Name = name,
                        SignedBy = PdfPkcs7.GetSubjectFields(pkcs7.SigningCertificate).GetField("CN"),
                        SigningTime = pkcs7.SignDate,
                        IsValid = pkcs7.Verify()
                    });
                }
                documentBytes = pdf;
                DocumentProperties.NumberOfPages = reader.NumberOfPages;
                DocumentProperties.DigitalSignatures = signatures;
            }
            finally { reader.Close(); }
        }

        internal static PdfReader OpenReader(byte[] pdf, string password)
        {
            try
            {
                return string.IsNullOrEmpty(password) ? new PdfReader(pdf) : new PdfReader(pdf, System.Text.Encoding.UTF8.GetBytes(password));
            }
            catch (BadPasswordException ex) { throw new Exception("The PDF document is encrypted and the password is wrong or missing: " + ex.Message); }
            catch (Exception ex) { throw new Exception("The PDF document cannot be opened: " + ex.Message); }
        }

        public byte[] ApplyDigitalSignature()
        {
            if (documentBytes == null) throw new InvalidOperationException("No PDF document is loaded.");
            if (DigitalSignatureCertificate == null || !DigitalSignatureCertificate.HasPrivateKey)
                throw new Exception("The digital signature certificate has no private key.");
            bool encrypt = Encryption.EncryptionMethod == PDFEncryptionMethod.ENCRYPTION_PDF;
            if (encrypt && DocumentProperties.DigitalSignatures.Count > 0)
                throw new Exception("A document that already holds digital signatures cannot be encrypted without invalidating them.");
            // Append mode keeps earlier signatures valid; encrypting needs a full rewrite.
            bool append = !encrypt;
            var chain = (DigitalSignatureCertificateChain ?? new X509Certificate2[0])
                .Where(c => c.Thumbprint != DigitalSignatureCertificate.Thumbprint)
                .Prepend(DigitalSignatureCertificate).Select(DotNetUtilities.FromX509Certificate).ToArray();
            List<X509Crl> crls = IncludeCRLRevocationInfo ? chain.SelectMany(DownloadCrls).ToList() : new List<X509Crl>();

            byte[] source = documentBytes;
            string fieldName = null;
            if (VisibleSignature && SignatureToAllPages)
            {
                source = AddSignatureField(source, append, out fieldName);
            }

            PdfReader reader = OpenReader(source, DocumentProperties.Password);
            using (var output = new MemoryStream())
            {
                PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, append);
                if (encrypt)
                    stamper.SetEncryption((int)Encryption.EncryptionAlgorithm, Encryption.UserPassword, Encryption.OwnerPassword, Permissions());
                if (SaveAsPDFA)
                {
                    var xmp = new MemoryStream();
                    var writer = new XmpWriter(xmp, new PdfDictionary(), PdfWriter.PDFA1B);
                    writer.Close();
                    stamper.XmpMetadata = xmp.ToArray();
                    stamper.Writer.PdfxConformance = PdfWriter.PDFA1B;
                }

                PdfSignatureAppearance sap = stamper.SignatureAppearance;
                sap.Reason = SigningReason;
                sap.Location = SigningLocation;
                sap.SignDate = DateTime.Now;
                sap.Acro6Layers = !OldStyleAdobeSignature;
                if (CertifySignature != null)
                    sap.CertificationLevel = CertifySignature == CertifyMethod.NO_CHANGES_ALLOWED ? PdfSignatureAppearance.CERTIFIED_NO_CHANGES_ALLOWED
                        : CertifySignature == CertifyMethod.PERMIT_FORM_FILLING ? PdfSignatureAppearance.CERTIFIED_FORM_FILLING
                        : PdfSignatureAppearance.CERTIFIED_FORM_FILLING_AND_ANNOTATIONS;
                if (VisibleSignature)
                {
                    if (fieldName != null)
                    {
                        sap.SetVisibleSignature(fieldName);
                        sap.SignatureEvent = new AllPagesEvent(sap, stamper.AcroFields.GetFieldItem(fieldName));
                    }
                    else
                    {
                        int page = Math.Max(1, Math.Min(SignaturePage, reader.NumberOfPages));
                        sap.SetVisibleSignature(SignatureBox(reader.GetPageSizeWithRotation(page)), page, null);
                    }
                    DrawAppearance(sap);
                }

                var dic = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached)
                {
                    Reason = SigningReason,
                    Location = SigningLocation,
                    Name = DigitalSignatureCertificate.GetNameInfo(X509NameType.SimpleName, false),
                    Date = new PdfDate(sap.SignDate)
                };
                sap.CryptoDictionary = dic;
                int reserved = 8192 + chain.Sum(c => c.GetEncoded().Length) + crls.Sum(c => c.GetEncoded().Length)
                    + (TimeStamping.ServerURL != null ? 16384 : 0);
                var exclusions = new System.util.NullValueDictionary<PdfName, int>();
                exclusions[PdfName.Contents] = reserved * 2 + 2;
                sap.PreClose(exclusions);

                byte[] cms = BuildCms(ReadAll(sap.RangeStream), chain, crls);
                if (cms.Length > reserved) throw new Exception("The signature does not fit into the space reserved for it.");
                var contents = new byte[reserved];
                Array.Copy(cms, contents, cms.Length);
                var update = new PdfDictionary();
                update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
                sap.Close(update);
                return output.ToArray();
            }
        }

        private int Permissions()
        {
            PDFDocumentRestrictions r = Encryption.DocumentRestrictions;
            int p = 0;
            if (r.HasFlag(PDFDocumentRestrictions.AllowPrinting)) p |= PdfWriter.ALLOW_PRINTING;
            if (r.HasFlag(PDFDocumentRestrictions.AllowCopy)) p |= PdfWriter.ALLOW_COPY;
            if (r.HasFlag(PDFDocumentRestrictions.AllowAccessibility)) p |= PdfWriter.ALLOW_SCREENREADERS;
            if (r.HasFlag(PDFDocumentRestrictions.AllowAssembly)) p |= PdfWriter.ALLOW_ASSEMBLY;
            if (r.HasFlag(PDFDocumentRestrictions.AllowFillInForms)) p |= PdfWriter.ALLOW_FILL_IN;
            return p;
        }

        /// <summary>The box in PDF points: SignaturePosition, else SignatureBasicPosition on the page.</summary>
        private iTextSharp.text.Rectangle SignatureBox(iTextSharp.text.Rectangle page)
        {
            if (SignaturePosition != Rectangle.Empty)
                return new iTextSharp.text.Rectangle(page.Left + SignaturePosition.X, page.Bottom + SignaturePosition.Y,
                    page.Left + SignaturePosition.Right, page.Bottom + SignaturePosition.Bottom);
            float w = SignatureLargeBox ? 300 : 200, h = SignatureLargeBox ? 100 : 60, margin = 20;
            string p = SignatureBasicPosition.ToString();
            float x = p.EndsWith("LEFT") ? page.Left + margin : p.EndsWith("RIGHT") ? page.Right - margin - w : (page.Left + page.Right - w) / 2;
            float y = p.StartsWith("TOP") ? page.Top - margin - h : page.Bottom + margin;
            return new iTextSharp.text.Rectangle(x, y, x + w, y + h);
        }

        /// <summary>Draws layer n2: the text, and the image behind it or in one half of the box.</summary>
        private void DrawAppearance(PdfSignatureAppearance sap)
        {
            BaseFont baseFont = FontFile != null ? BaseFont.CreateFont(FontFile, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)
                : BaseFont.CreateFont(DefaultFontName ?? BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
            var font = new Font(baseFont, FontSize);
            int runDirection = TextDirection == TextDirection.RIGHT_TO_LEFT ? PdfWriter.RUN_DIRECTION_RTL : PdfWriter.RUN_DIRECTION_NO_BIDI;
            sap.Layer2Font = font;
            sap.RunDirection = runDirection;
            PdfTemplate layer = sap.GetLayer(2);
            // The old Adobe look keeps the top 30% of the box for its status layer n4.
            float margin = 2, width = sap.Rect.Width, height = sap.Rect.Height * (OldStyleAdobeSignature ? 0.7f : 1);
            var textBox = new iTextSharp.text.Rectangle(margin, margin, width - margin, height - margin);
            if (SignatureImage != null)
            {
                Image image = Image.GetInstance(SignatureImage);
                var imageBox = textBox;
                if (SignatureImagePosition != SignatureImageType.BACKGROUND)
                {
                    var left = new iTextSharp.text.Rectangle(margin, margin, width / 2 - margin, height - margin);
                    var right = new iTextSharp.text.Rectangle(width / 2 + margin, margin, width - margin, height - margin);
                    imageBox = SignatureImagePosition == SignatureImageType.LEFT ? left : right;
                    textBox = SignatureImagePosition == SignatureImageType.LEFT ? right : left;
                }
                image.ScaleToFit(imageBox.Width, imageBox.Height);
                layer.AddImage(image, image.ScaledWidth, 0, 0, image.ScaledHeight,
                    imageBox.Left + (imageBox.Width - image.ScaledWidth) / 2, imageBox.Bottom + (imageBox.Height - image.ScaledHeight) / 2);
            }
            string text = (SignatureText ?? string.Empty).Replace("\r\n", "\n");
            float size = FontSize > 0 ? FontSize : PdfSignatureAppearance.FitText(font, text, new iTextSharp.text.Rectangle(textBox.Width, textBox.Height), 12, runDirection);
            font.Size = size;
            var column = new ColumnText(layer) { RunDirection = runDirection };
            column.SetSimpleColumn(new Phrase(text, font), textBox.Left, textBox.Bottom, textBox.Right, textBox.Top, size, Element.ALIGN_LEFT);
            column.Go();
        }

        /// <summary>Adds an empty signature field with one widget on every page (the same box on each).</summary>
        private byte[] AddSignatureField(byte[] pdf, bool append, out string name)
        {
            PdfReader reader = OpenReader(pdf, DocumentProperties.Password);
            int number = 1;
            while (reader.AcroFields.GetFieldItem("Signature" + number) != null) number++;
            name = "Signature" + number;
            using (var output = new MemoryStream())
            {
                var stamper = new PdfStamper(reader, output, '\0', append);
                PdfFormField field = PdfFormField.CreateSignature(stamper.Writer);
                field.FieldName = name;
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    PdfFormField widget = PdfFormField.CreateEmpty(stamper.Writer);
                    widget.SetWidget(SignatureBox(reader.GetPageSizeWithRotation(page)), null);
                    widget.Flags = PdfAnnotation.FLAGS_PRINT | PdfAnnotation.FLAGS_LOCKED;
                    widget.PlaceInPage = page;
                    field.AddKid(widget);
                }
                stamper.AddAnnotation(field, 1);
                stamper.Close();
                return output.ToArray();
            }
        }

        /// <summary>PreClose puts /V and the appearance on the first widget only: every widget and the field get them
        /// (the field for iTextSharp and Acrobat, the widgets for poppler, which reads /V from each widget).</summary>
        private class AllPagesEvent : PdfSignatureAppearance.ISignatureEvent
        {
            private readonly PdfSignatureAppearance sap;
            private readonly AcroFields.Item item;

            public AllPagesEvent(PdfSignatureAppearance sap, AcroFields.Item item)
            {
                this.sap = sap;
                this.item = item;
                item.MarkUsed(sap.Stamper.AcroFields, AcroFields.Item.WRITE_VALUE | AcroFields.Item.WRITE_WIDGET);
            }

            public void GetSignatureDictionary(PdfDictionary sig)
            {
                PdfObject value = item.GetWidget(0).Get(PdfName.V);
                item.GetValue(0).Put(PdfName.V, value);
                for (int k = 1; k < item.Size; k++)
                {
                    var ap = new PdfDictionary();
                    ap.Put(PdfName.N, sap.GetAppearance().IndirectReference);
                    item.GetWidget(k).Put(PdfName.Ap, ap);
                    item.GetWidget(k).Put(PdfName.V, value);
                }
            }
        }

        private static byte[] ReadAll(Stream stream)
        {
            var result = new MemoryStream();
            var buffer = new byte[8192];
            int n;
            while ((n = stream.Read(buffer, 0, buffer.Length)) > 0) result.Write(buffer, 0, n);
            return result.ToArray();
        }

        /// <summary>Detached CMS over the byte range, with the time stamp token as unsigned attribute when asked.</summary>
        private byte[] BuildCms(byte[] data, BcCertificate[] chain, List<X509Crl> crls)
        {
            var key = DotNetUtilities.GetKeyPair(DigitalSignatureCertificate.PrivateKey).Private;
            var generator = new CmsSignedDataGenerator();
            generator.AddSignerInfoGenerator(new SignerInfoGeneratorBuilder()
                .Build(new Asn1SignatureFactory(HashAlgorithm + "WITHRSA", key), chain[0]));
            generator.AddCertificates(CollectionUtilities.CreateStore(chain));
            if (crls.Count > 0) generator.AddCrls(CollectionUtilities.CreateStore(crls));
            CmsSignedData signed = generator.Generate(new CmsProcessableByteArray(data), false);
            if (TimeStamping.ServerURL != null)
            {
                SignerInformation signer = signed.GetSignerInfos().GetSigners().First();
                byte[] token = TimeStamping.GetToken(signer.GetSignature());
                var attribute = new Org.BouncyCastle.Asn1.Cms.Attribute(PkcsObjectIdentifiers.IdAASignatureTimeStampToken,
                    new DerSet(Asn1Object.FromByteArray(token)));
                signer = SignerInformation.ReplaceUnsignedAttributes(signer, new Org.BouncyCastle.Asn1.Cms.AttributeTable(new Asn1EncodableVector(attribute)));
                signed = CmsSignedData.ReplaceSigners(signed, new SignerInformationStore(signer));
            }
            return signed.GetEncoded();
        }

        /// <summary>Fetches the CRLs named in the certificate's CRL distribution points.</summary>
        private static IEnumerable<X509Crl> DownloadCrls(BcCertificate certificate)
        {
            Asn1OctetString extension = certificate.GetExtensionValue(X509Extensions.CrlDistributionPoints);
            if (extension == null) yield break;
            foreach (DistributionPoint point in CrlDistPoint.GetInstance(Asn1Object.FromByteArray(extension.GetOctets())).GetDistributionPoints())
            {
                if (point.DistributionPointName?.Type != DistributionPointName.FullName) continue;
                foreach (GeneralName name in GeneralNames.GetInstance(point.DistributionPointName.Name).GetNames())
                {
                    if (name.TagNo != GeneralName.UniformResourceIdentifier) continue;
                    string url = DerIA5String.GetInstance(name.Name).GetString();
                    X509Crl crl;
                    try
                    {
                        var request = WebRequest.Create(url);
                        request.Timeout = 10000;
                        using (var response = request.GetResponse())
                            crl = new X509CrlParser().ReadCrl(ReadAll(response.GetResponseStream()));
                        if (crl == null) throw new Exception("no CRL in the response");
                    }
                    catch (Exception ex) { throw new Exception("The CRL could not be downloaded from " + url + ": " + ex.Message); }
                    yield return crl;
                }
            }
        }

        public static X509Certificate2[] GetChain(X509Certificate2 certificate)
        {
            if (certificate == null) return null;
            var chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.Build(certificate);
            X509Certificate2[] result = chain.ChainElements.Cast<X509ChainElement>().Select(e => e.Certificate).ToArray();
            return result.Length > 0 ? result : new[] { certificate };
        }

        public static X509Certificate2[] GetChain(string pfxPath, string password)
        {
            var collection = new X509Certificate2Collection();
            collection.Import(pfxPath, password, X509KeyStorageFlags.DefaultKeySet);
            X509Certificate2[] all = collection.Cast<X509Certificate2>().ToArray();
            return all.Where(c => c.HasPrivateKey).Concat(all.Where(c => !c.HasPrivateKey)).ToArray();
        }
    }
}

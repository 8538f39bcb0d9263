// Part of the stand-in for the signing class library (see PDFSignDll.csproj): PAdES LTV, an
// incremental update adding a /DSS dictionary with the certificates and CRLs the signatures need.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using BcCertificate = Org.BouncyCastle.X509.X509Certificate;

namespace PDFSignDll
{
    public partial class PDFSign
    {
        public byte[] AddPAdESLTV()
        {
            PdfReader reader = string.IsNullOrEmpty(DocumentProperties.Password)
                ? new PdfReader(documentBytes) : new PdfReader(documentBytes, Encoding.UTF8.GetBytes(DocumentProperties.Password));
            X509CertificateParser parser = new X509CertificateParser();
            List<BcCertificate> certs = (DigitalSignatureCertificateChain ?? new System.Security.Cryptography.X509Certificates.X509Certificate2[0])
                .Select(c => parser.ReadCertificate(c.RawData)).ToList();
            foreach (string name in reader.AcroFields.GetSignatureNames())
            {
                CmsSignedData cms = new CmsSignedData(reader.AcroFields.GetSignatureDictionary(name).GetAsString(PdfName.Contents).GetOriginalBytes());
                certs.AddRange(cms.GetCertificates().EnumerateMatches(null));
                foreach (SignerInformation signer in cms.GetSignerInfos().GetSigners())
                {
                    Org.BouncyCastle.Asn1.Cms.Attribute token = signer.UnsignedAttributes?[PkcsObjectIdentifiers.IdAASignatureTimeStampToken];
                    if (token != null)
                        certs.AddRange(new TimeStampToken(new CmsSignedData(token.AttrValues[0].GetEncoded())).GetCertificates().EnumerateMatches(null));
                }
            }
            certs = certs.GroupBy(c => Convert.ToBase64String(c.GetEncoded())).Select(g => g.First()).ToList();

            MemoryStream output = new MemoryStream();
            PdfStamper stamper = new PdfStamper(reader, output, '\0', true);
            PdfArray certArray = new PdfArray(), crlArray = new PdfArray();
            foreach (BcCertificate cert in certs)
            {
                certArray.Add(AddStream(stamper, cert.GetEncoded()));
                // Only the CRLs that can be fetched go in; a certificate whose CRL cannot be had adds none.
                List<X509Crl> crls;
                try { crls = DownloadCrls(cert).ToList(); }
                catch { crls = new List<X509Crl>(); }
                foreach (X509Crl crl in crls) crlArray.Add(AddStream(stamper, crl.GetEncoded()));
            }
            PdfDictionary dss = new PdfDictionary();
            dss.Put(new PdfName("Certs"), certArray);
            dss.Put(new PdfName("CRLs"), crlArray);
            PdfDictionary catalog = reader.Catalog;
            catalog.Put(new PdfName("DSS"), stamper.Writer.AddToBody(dss, false).IndirectReference);
            stamper.Writer.AddToBody(catalog, (PdfIndirectReference)reader.Trailer.Get(PdfName.Root), false);
            stamper.Close();
            return output.ToArray();
        }

        private static PdfIndirectReference AddStream(PdfStamper stamper, byte[] data)
        {
            PdfStream stream = new PdfStream(data);
            stream.FlateCompress();
            return stamper.Writer.AddToBody(stream, false).IndirectReference;
        }
    }
}

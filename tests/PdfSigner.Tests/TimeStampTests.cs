/*
 * Tests that signing through the program's own path attaches a time stamp from a local time stamp
 * server and, when asked, adds PAdES LTV data. xUnit creates a new instance for each test, so each
 * test gets its own temporary folder, a free loopback port and its own server. Each test starts
 * the server with a user name and password, and Dispose stops it. SignThroughProgram saves a
 * configuration that asks for a nonce, a policy and authentication, then loads it through Helper.
 * The tests read the signed PDF back and check the CMS signature, the time stamp token and the DSS
 * with BouncyCastle.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using PDFSignDll;
using PDFSigner;
using Xunit;

namespace PdfSigner.Tests
{
    public class TimeStampTests : IDisposable
    {
        private readonly TsaServer.Server server = new TsaServer.Server();
        private readonly string dir = TestFiles.NewFolder();
        private readonly int port = FreePort();

        public void Dispose() { server.Stop(); }

        private string Url => "http://127.0.0.1:" + port + "/";

        private static int FreePort()
        {
            // Port 0 makes the operating system pick an unused port. Stopping the listener
            // releases that port, so the server can bind to it later.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Signs a new PDF through the program's own path with a configuration that time-stamps as user "tsa".</summary>
        private byte[] SignThroughProgram(bool ltv, string password = "secret")
        {
            string pdf = TestFiles.MakePdf(Path.Combine(dir, "in.pdf"));
            string config = TestFiles.MakeConfig(dir, s =>
            {
                s.TimestampDocument = true; s.TimeStampServerURL = Url; s.TimeStampUseNonce = true; s.TimeStampHashAlgorithm = "SHA256"; s.ApplyPadesLtv = ltv;
                s.TimeStampRequiresPolicy = true; s.TimeStampPolicy = "1.2.3.4.5";
                s.TimeStampRequiresAuthentication = true; s.TimeStampUserName = "tsa"; s.TimeStampServerPassword = password;
            });

            PDFSign pdfSign = Helper.BuildPDFSignatureObject(config);
            // Helper.ApplyPadesLtv is static state filled from the configuration, and this checks
            // that the ltv flag reached it.
            Assert.Equal(ltv, Helper.ApplyPadesLtv);
            pdfSign.LoadPDFDocument(pdf);
            if (!ltv) return pdfSign.ApplyDigitalSignature();
            // For LTV, the signed bytes are loaded again so that AddPAdESLTV works on the already
            // signed document.
            pdfSign.LoadPDFDocument(pdfSign.ApplyDigitalSignature());
            return pdfSign.AddPAdESLTV();
        }

        [Fact]
        public void ServerErrorsAreReported()
        {
            // No server is listening yet, so the connection is refused. The message must carry
            // both the program's own prefix and the refusal text.
            Exception down = Assert.ThrowsAny<Exception>(() => SignThroughProgram(false));
            Assert.Contains("Time stamp server error", down.Message);
            Assert.Contains("refused", down.Message, StringComparison.OrdinalIgnoreCase);
            server.Start(port, "tsa", "secret");
            // The server now runs, but the wrong password should make it answer with HTTP 401,
            // which the error message must show.
            Assert.Contains("401", Assert.ThrowsAny<Exception>(() => SignThroughProgram(false, "wrong")).Message);
        }

        [Fact]
        public void SignatureCarriesTimeStampOverItsValue()
        {
            server.Start(port, "tsa", "secret");
            PdfReader reader = new PdfReader(SignThroughProgram(false));
            string name = reader.AcroFields.GetSignatureNames()[0];
            CmsSignedData cms = new CmsSignedData(reader.AcroFields.GetSignatureDictionary(name).GetAsString(PdfName.Contents).GetOriginalBytes());
            SignerInformation signer = cms.GetSignerInfos().GetSigners().Cast<SignerInformation>().Single();
            // The token sits in the signer's unsigned signature-time-stamp attribute, and its
            // first value is itself a CMS SignedData structure.
            TimeStampToken token = new TimeStampToken(new CmsSignedData(signer.UnsignedAttributes[PkcsObjectIdentifiers.IdAASignatureTimeStampToken].AttrValues[0].GetEncoded()));
            token.Validate(server.Certificate);
            // The token's imprint must equal the SHA-256 hash of the signature value, which shows
            // the time stamp covers the signature and uses the configured hash algorithm.
            Assert.Equal(SHA256.Create().ComputeHash(signer.GetSignature()), token.TimeStampInfo.GetMessageImprintDigest());
            Assert.NotNull(token.TimeStampInfo.Nonce);
            // A nonce being present and the policy matching show that both settings were sent in
            // the request.
            Assert.Equal("1.2.3.4.5", token.TimeStampInfo.Policy);
            Assert.True(reader.AcroFields.VerifySignature(name).Verify());
        }

        [Fact]
        public void LtvAddsDssAndKeepsSignatureValid()
        {
            server.Start(port, "tsa", "secret");
            PdfReader reader = new PdfReader(SignThroughProgram(true));
            // The DSS is a dictionary in the catalog, and its Certs array holds streams that each
            // contain one encoded certificate.
            PdfArray certs = reader.Catalog.GetAsDict(new PdfName("DSS")).GetAsArray(new PdfName("Certs"));
            X509CertificateParser parser = new X509CertificateParser();
            string[] subjects = Enumerable.Range(0, certs.Size)
                .Select(i => parser.ReadCertificate(PdfReader.GetStreamBytes((PrStream)certs.GetDirectObject(i))).SubjectDN.ToString()).ToArray();
            // Both the signer certificate, with the default name from MakePfx, and the time stamp
            // server's certificate must be stored.
            Assert.Contains("CN=Test Signer", subjects);
            Assert.Contains(server.Certificate.SubjectDN.ToString(), subjects);
            string name = reader.AcroFields.GetSignatureNames()[0];
            // The LTV data is added after the signature, so the signature no longer covers the
            // whole file but must still verify.
            Assert.False(reader.AcroFields.SignatureCoversWholeDocument(name));
            Assert.True(reader.AcroFields.VerifySignature(name).Verify());
        }
    }
}

// Stand-in for the public RFC 3161 time-stamp servers listed in PDF Signer's time stamp dialog
// (FrmTimeStamp.cs), which these machines cannot reach: answers application/timestamp-query POSTs
// on 127.0.0.1 with tokens signed by a key and self-signed certificate it makes at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;

namespace TsaServer
{
    public class Server
    {
        public const string PolicyOid = "1.3.6.1.4.1.55555.1.1";
        private HttpListener listener;
        private string credentials;
        private long serial;

        public Org.BouncyCastle.X509.X509Certificate Certificate { get; private set; }
        private TimeStampTokenGenerator tokenGenerator;

        public static void Main(string[] args)
        {
            Server server = new Server();
            server.Start(int.Parse(args[0]), args.Length > 2 ? args[1] : null, args.Length > 2 ? args[2] : null);
            Console.WriteLine("Time stamp server listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start(int port, string user, string password)
        {
            SecureRandom random = new SecureRandom();
            RsaKeyPairGenerator keyGenerator = new RsaKeyPairGenerator();
            keyGenerator.Init(new KeyGenerationParameters(random, 2048));
            AsymmetricCipherKeyPair keys = keyGenerator.GenerateKeyPair();

            X509V3CertificateGenerator certGenerator = new X509V3CertificateGenerator();
            X509Name name = new X509Name("CN=Stand-in Time Stamp Authority");
            certGenerator.SetSerialNumber(BigInteger.One);
            certGenerator.SetIssuerDN(name);
            certGenerator.SetSubjectDN(name);
            // Backdated by a day so that a token stamped at once still falls inside the
            // certificate's validity when client and server clocks differ.
            certGenerator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certGenerator.SetNotAfter(DateTime.UtcNow.AddYears(5));
            certGenerator.SetPublicKey(keys.Public);
            certGenerator.AddExtension(X509Extensions.ExtendedKeyUsage, true, new ExtendedKeyUsage(KeyPurposeID.id_kp_timeStamping));
            Certificate = certGenerator.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private, random));

            tokenGenerator = new TimeStampTokenGenerator(keys.Private, Certificate, TspAlgorithms.Sha256, PolicyOid);
            tokenGenerator.SetCertificates(CollectionUtilities.CreateStore(new List<Org.BouncyCastle.X509.X509Certificate> { Certificate }));
            if (user != null) credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));

            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener?.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch { return; }
                try { Answer(context); }
                catch (Exception ex) { Console.WriteLine(ex.Message); }
                finally { context.Response.Close(); }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (credentials != null && context.Request.Headers["Authorization"] != "Basic " + credentials)
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"TSA\"");
                return;
            }
            if (context.Request.HttpMethod != "POST" || context.Request.ContentType != "application/timestamp-query")
            {
                response.StatusCode = 400;
                return;
            }
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            TimeStampRequest request = new TimeStampRequest(body.ToArray());
            TimeStampResponseGenerator generator = new TimeStampResponseGenerator(tokenGenerator, TspAlgorithms.Allowed);
            // The serial counter starts over on every run, as do the key and the certificate, so
            // serial numbers repeat only across runs.
            byte[] reply = generator.Generate(request, BigInteger.ValueOf(Interlocked.Increment(ref serial)), DateTime.UtcNow).GetEncoded();
            response.ContentType = "application/timestamp-reply";
            response.ContentLength64 = reply.Length;
            response.OutputStream.Write(reply, 0, reply.Length);
        }
    }
}

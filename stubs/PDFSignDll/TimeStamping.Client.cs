// Part of the stand-in for the signing class library (see PDFSignDll.csproj): the RFC 3161
// time-stamp client, built on BouncyCastle's Org.BouncyCastle.Tsp.
using System;
using System.IO;
using System.Net;
using System.Text;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;

namespace PDFSignDll
{
    public partial class TimeStamping
    {
        /// <summary>Asks ServerURL for an RFC 3161 token over data; returns the DER-encoded token.</summary>
        internal byte[] GetToken(byte[] data)
        {
            string digestOid = HashAlgorithm == DigestAlgorithm.SHA512 ? TspAlgorithms.Sha512
                : HashAlgorithm == DigestAlgorithm.SHA256 ? TspAlgorithms.Sha256 : TspAlgorithms.Sha1;
            TimeStampRequestGenerator generator = new TimeStampRequestGenerator();
            generator.SetCertReq(true);
            if (PolicyOID != null) generator.SetReqPolicy(new DerObjectIdentifier(PolicyOID.Value));
            byte[] digest = DigestUtilities.CalculateDigest(digestOid, data);
            TimeStampRequest request = UseNonce
                ? generator.Generate(digestOid, digest, new BigInteger(64, new SecureRandom()))
                : generator.Generate(digestOid, digest);

            TimeStampResponse response;
            try
            {
                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(ServerURL);
                http.Method = "POST";
                http.ContentType = "application/timestamp-query";
                if (!string.IsNullOrEmpty(UserName))
                    http.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
                byte[] body = request.GetEncoded();
                using (Stream stream = http.GetRequestStream()) stream.Write(body, 0, body.Length);
                using (WebResponse reply = http.GetResponse())
                using (Stream stream = reply.GetResponseStream())
                    response = new TimeStampResponse(stream);
            }
            catch (Exception ex)
            {
                throw new Exception("Time stamp server error: " + ex.Message);
            }

            if (response.TimeStampToken == null)
                throw new Exception("Time stamp server refused the request: " + response.GetStatusString());
            try
            {
                response.Validate(request);
            }
            catch (TspException ex)
            {
                throw new Exception("Time stamp server returned a token that does not match the request: " + ex.Message);
            }
            return response.TimeStampToken.GetEncoded();
        }
    }
}

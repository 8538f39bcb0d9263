using System;

namespace PDFSignDll
{
    public partial class TimeStamping
    {
        /// <summary>Asks ServerURL for an RFC 3161 token over data; returns the DER-encoded token.</summary>
        internal byte[] GetToken(byte[] data) { throw new NotImplementedException(); }
    }
}

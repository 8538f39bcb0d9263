using System;

namespace PDFSignDll
{
    public partial class PDFSign
    {
        public byte[] AddPAdESLTV() { throw new NotImplementedException(); }
    }
}

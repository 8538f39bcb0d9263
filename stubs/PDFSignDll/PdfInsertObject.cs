// Stand-in for the signing class library's PdfInsertObject class (see PDFSignDll.csproj).
using System;

namespace PDFSignDll
{
    public class PdfInsertObject
    {
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public void LoadPdfDocument(string path) { throw new NotImplementedException(); }
        public void AddText(string text) { throw new NotImplementedException(); }
        public byte[] InsertObjects() { throw new NotImplementedException(); }
    }
}

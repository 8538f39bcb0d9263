// Stand-in for the signing class library's PdfInsertObject class (see PDFSignDll.csproj): writes
// text at the bottom of every page with iTextSharp.LGPLv2.Core.
using System.Collections.Generic;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PDFSignDll
{
    public class PdfInsertObject
    {
        private byte[] documentBytes;
        private readonly List<string> texts = new List<string>();

        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();

        public void LoadPdfDocument(string path)
        {
            byte[] pdf = File.ReadAllBytes(path);
            PdfReader reader = PDFSign.OpenReader(pdf, DocumentProperties.Password);
            DocumentProperties.NumberOfPages = reader.NumberOfPages;
            reader.Close();
            documentBytes = pdf;
        }

        public void AddText(string text)
        {
            texts.Add(text);
        }

        /// <summary>Returns the document with the added texts, one line each, at the bottom of every page.</summary>
        public byte[] InsertObjects()
        {
            PdfReader reader = PDFSign.OpenReader(documentBytes, DocumentProperties.Password);
            using (var output = new MemoryStream())
            {
                var stamper = new PdfStamper(reader, output);
                var font = new Font(BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED), 8);
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    Rectangle size = reader.GetPageSizeWithRotation(page);
                    PdfContentByte content = stamper.GetOverContent(page);
                    for (int k = 0; k < texts.Count; k++)
                        ColumnText.ShowTextAligned(content, Element.ALIGN_LEFT, new Phrase(texts[k], font),
                            size.Left + 10, size.Bottom + 10 + 10 * (texts.Count - 1 - k), 0);
                }
                stamper.Close();
                return output.ToArray();
            }
        }
    }
}

using System.Windows.Forms;

namespace PDFSigner
{
    // PLACEHOLDER: to be written.
    public class FrmFileInfo : Form
    {
        public FrmFileInfo(string filePath, string password) { }
    }
}

using System.Windows.Forms;

namespace PDFSigner
{
    // PLACEHOLDER: to be written.
    public class FrmAbout : Form
    {
    }
}

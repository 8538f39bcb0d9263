using System.Windows.Forms;

namespace PDFSigner
{
    // PLACEHOLDER: to be written.
    public class FrmSigAppearance : Form
    {
    }
}

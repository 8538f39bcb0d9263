using System.Windows.Forms;

namespace PDFSigner
{
    // PLACEHOLDER: to be written.
    public class FormPFXPassword : Form
    {
        public string PFXPassword { get; private set; }
    }
}

using System.Windows.Forms;

namespace HWIdentificationEditor
{
    /// <summary>
    /// Modal wait screen shown while a background worker runs; the worker's completion closes it.
    /// </summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }
    }
}

using System.Linq;
using System.Windows.Forms;

namespace FlashUpdater
{
    /// <summary>
    /// Main window: one EEPROM panel per system-info area
    /// </summary>
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dpFwMgr">The manager every panel reads and writes through</param>
        public FrmMain(DPFwMgr dpFwMgr)
        {
            InitializeComponent();
            foreach (EpromCtrl epromCtrl in Controls.OfType<EpromCtrl>())
            {
                epromCtrl.dpFwMgr = dpFwMgr;
            }
        }
    }
}

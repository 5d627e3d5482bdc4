using System;
using System.Windows.Forms;

namespace FlashUpdater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // One manager for the whole program, shared by every panel and disposed when the main
            // form has closed.
            using (DPFwMgr dpFwMgr = new DPFwMgr())
            {
                Application.Run(new FrmMain(dpFwMgr));
            }
        }
    }
}

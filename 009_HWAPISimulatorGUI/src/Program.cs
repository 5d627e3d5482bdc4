/*
 * Runs the simulator window on an STA thread and offers KeyDown, which injects a key press and
 * release through user32 into whichever window has focus.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace HWAPI_SimulatorGUI
{
    static class Program
    {
        const uint KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmHWAPISimulator());
        }

        public static void KeyDown(Keys key)
        {
            // The cast keeps only the low byte, so modifier bits such as Keys.Shift are dropped.
            KeyDown((byte)key);
        }

        /// <summary>
        /// Presses and releases the virtual key, as a key of the device's keyboard would.
        /// </summary>
        public static void KeyDown(byte vk)
        {
            keybd_event(vk, 0, 0, UIntPtr.Zero);
            keybd_event(vk, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }
    }
}

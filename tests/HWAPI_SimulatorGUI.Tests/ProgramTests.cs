/*
 * Checks that Program.KeyDown sends a key-down and then a key-up event for the same virtual key.
 * The printed events are captured from standard output into a temporary file.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HWAPI_SimulatorGUI;
using Xunit;

namespace HWAPI_SimulatorGUI.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// These libc calls swap file descriptor 1 itself, so text written below the .NET Console
        /// layer is captured too.
        /// </summary>
        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int creat(string path, int mode);
        [DllImport("libc")] static extern int close(int fd);

        [Fact]
        public void KeyDown_ReachesKeybdEventDownThenUp()
        {
            // The user32 stand-in prints each event on standard output: send it to a file.
            string path = Path.GetTempFileName();
            // The saved copy of descriptor 1 is put back in finally, so later output reaches the
            // real stdout even if KeyDown throws.
            int saved = dup(1);
            int fd = creat(path, 0x1A4);
            dup2(fd, 1);
            try
            {
                Program.KeyDown(Keys.F19);
            }
            finally
            {
                dup2(saved, 1);
                close(fd);
                close(saved);
            }

            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            // Keys.F19 has the value 0x82, so both lines must name that key, down first.
            Assert.Equal(new[] { "keybd_event vk=0x82 down", "keybd_event vk=0x82 up" }, lines);
        }
    }
}

/*
 * Exercises frmMain's acquisition and the frame decoders, both straight through an IDataProvider
 * and through the form's private handlers. The stream test repeats the handler's order: settings,
 * ring buffer, BeginStream, StartAcquisition, then drains frames with UpdateStream. The form tests
 * reach private fields and click handlers by reflection; each calls btnInitialize_Click first and
 * btnTerminate_Click last. The decoder theory builds 128-byte frames by hand and checks which
 * layouts FrameV12 and FrameV13 accept.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataProviderAPI;
using DataProviderApp.NET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataProviderApp.Tests
{
    /// <summary>
    /// frmMain's acquisition over the card stand-in, with a fresh HAL home per test.
    /// </summary>
    public class DataProviderAppTests
    {
        /// <summary>
        /// Reads a private instance field of frmMain by name; a misspelt name gives a null
        /// FieldInfo and then a NullReferenceException.
        /// </summary>
        static object Field(object form, string name)
        {
            return typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Invokes a private handler with a null sender and empty event args. Anything it throws
        /// arrives wrapped in TargetInvocationException, which is why callers use Assert.ThrowsAny.
        /// </summary>
        static void Call(object form, string handler)
        {
            typeof(frmMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        // Settings, ring buffer, stream and acquisition in btnStartAcq_Click's order.
        [Fact]
        public unsafe void Stream_GivesValidFramesWithRisingNumbers()
        {
            using (var home = new HalHome())
            using (IDataProvider dp = DataProviderFactory.CreateDataProvider())
            {
                byte[] settings = File.ReadAllBytes(Path.Combine(home.Folder, "fw", "HALSettings.bin"));
                uint frameSize;
                fixed (byte* bin = settings)
                {
                    // The frame size is the 32-bit value at byte 8 of the settings file, read in
                    // machine byte order.
                    frameSize = *((uint*)(bin + 8));
                    Assert.True(dp.UpdateSettings(bin, (uint)settings.Length, null, 0));
                }
                // Rounds 128 MiB down to a whole number of frames; for a 1000-byte frame,
                // 134217728 / 1000 gives 134217 frames, or 134217000 bytes.
                uint ringSize = (128 * 1024 * 1024 / frameSize) * frameSize;
                byte* ring = dp.CreateBuffer(ringSize);
                Assert.True(dp.BeginStream(ring, ringSize));
                Assert.True(dp.StartAcquisition());
                // Leaves the acquisition time to produce at least the five frames checked below.
                Thread.Sleep(300);

                byte[] frame = new byte[frameSize];
                var decoder = new FrameV13(frame);
                uint offset = 0, count = 0;
                // The loop treats UpdateStream(0) as a query of the waiting bytes and
                // UpdateStream(frameSize) as releasing one frame. Each whole frame is copied out
                // of the ring at a running offset before it is released.
                while (dp.UpdateStream(0) >= frameSize)
                {
                    for (int i = 0; i < frameSize; i++)
                        frame[i] = ring[offset + i];
                    offset += frameSize;
                    dp.UpdateStream(frameSize);
                    decoder.Update();
                    Assert.True(decoder.IsValid);
                    // Frame numbers must start at 1 and rise by exactly one, so a skipped or
                    // repeated frame fails here.
                    Assert.Equal(++count, decoder.FrameNum);
                }
                Assert.True(count >= 5);
                Assert.True(dp.EndStream());
                dp.FreeBuffer(ring);
            }
        }

        // A frame of 128 bytes with its footer at 60, changed as the fault says: cut short
        // inside the footer fields, another version (whose footer, taken at 0, would read as
        // valid), footer magic beyond the end, bad header magic.
        [Theory]
        [InlineData(0x0C, null, true)]
        [InlineData(0x0D, null, true)]
        [InlineData(0x0C, "short", false)]
        [InlineData(0x0D, "short", false)]
        [InlineData(0x0C, "version", false)]
        [InlineData(0x0D, "version", false)]
        [InlineData(0x0C, "footer beyond end", false)]
        [InlineData(0x0D, "footer beyond end", false)]
        [InlineData(0x0C, "magic", false)]
        [InlineData(0x0D, "magic", false)]
        public void Frame_IsValidOnlyWhenWhole(int version, string fault, bool valid)
        {
            // The footer-offset field sits at byte 68 in version 0x0C frames and at byte 76 in
            // 0x0D frames.
            int footerField = version == 0x0C ? 68 : 76;
            byte[] frame = new byte[128];
            // Byte 0 holds the header magic, byte 4 a second marker, byte 10 the version, and byte
            // 64 the marker four bytes into a footer placed at 60; each fault case alters one of
            // these or the length.
            BitConverter.GetBytes(fault == "magic" ? 0xFFCEACEBu : 0xFFCEACEAu).CopyTo(frame, 0);
            BitConverter.GetBytes(0xCEACu).CopyTo(frame, 4);
            // XOR with 1 swaps 0x0C and 0x0D, so each decoder sees the other version's number.
            BitConverter.GetBytes((ushort)(fault == "version" ? version ^ 1 : version)).CopyTo(frame, 10);
            // An offset of 124 puts the footer marker at byte 128, past the end of the 128-byte
            // frame.
            BitConverter.GetBytes(fault == "footer beyond end" ? 124u : 60u).CopyTo(frame, footerField);
            BitConverter.GetBytes((ushort)0xCEAC).CopyTo(frame, 64);
            if (fault == "short")
                Array.Resize(ref frame, footerField + 4);

            bool isValid;
            if (version == 0x0C)
            {
                var decoder = new FrameV12(frame);
                decoder.Update();
                isValid = decoder.IsValid;
            }
            else
            {
                var decoder = new FrameV13(frame);
                decoder.Update();
                isValid = decoder.IsValid;
            }
            Assert.Equal(valid, isValid);
        }

        // Start with a settings file that is not there: the read fails before the buttons
        // switch, so the form stays ready to start.
        [Fact]
        public void StartWithoutSettingsFile_LeavesFormReadyToStart()
        {
            using (var home = new HalHome())
            using (var form = new frmMain())
            {
                Call(form, "btnInitialize_Click");
                ((TextBox)Field(form, "tbHALSettings")).Text = Path.Combine(home.Folder, "missing.bin");

                // The handler throws on the missing file before it enables Stop or disables Start.
                Assert.ThrowsAny<Exception>(() => Call(form, "btnStartAcq_Click"));
                Assert.True(((Button)Field(form, "btnStartAcq")).Enabled);
                Assert.False(((Button)Field(form, "btnStopAcq")).Enabled);
                Call(form, "btnTerminate_Click");
            }
        }

        // Reset coder > Input 1 while paused with the fifo read out: the next frame in the grid
        // has coder 1 back at its first step and coder 2 still running.
        [Fact]
        public void ResetInput1_RestartsCoder1InNextFrame()
        {
            using (var home = new HalHome())
            using (var form = new frmMain())
            {
                Call(form, "btnInitialize_Click");
                ((TextBox)Field(form, "tbHALSettings")).Text = Path.Combine(home.Folder, "fw", "HALSettings.bin");
                Call(form, "btnStartAcq_Click");
                var dp = (IDataProvider)Field(form, "dp");
                var grid = (DataGridView)Field(form, "dgvFrame");
                // Pauses the acquisition, then ticks the timer until less than a frame is waiting,
                // so the grid shows the last frame before the reset.
                Thread.Sleep(150);
                dp.SetAcquisitionPaused(true);
                while (dp.UpdateStream(0) >= (uint)Field(form, "frameSize"))
                    Call(form, "tmrAcq_Tick");
                uint before = (uint)grid.Rows[1].Cells[1].Value;

                Call(form, "input1ToolStripMenuItem_Click");
                dp.SetAcquisitionPaused(false);
                // After unpausing, the short sleep lets a new frame arrive before the single tick
                // reads it.
                Thread.Sleep(120);
                Call(form, "tmrAcq_Tick");

                // If row 1 read 10 before, the next frame must show 11 there, 1 in row 2 and 22 in
                // row 3.
                Assert.Equal(before + 1, grid.Rows[1].Cells[1].Value);
                Assert.Equal(1u, grid.Rows[2].Cells[1].Value);
                Assert.Equal(2 * (before + 1), grid.Rows[3].Cells[1].Value);
                Call(form, "btnStopAcq_Click");
                Call(form, "btnTerminate_Click");
            }
        }
    }
}

/*
 * Drives a DataProvider device from one window. Initialize creates the provider and applies the
 * coder switches. Start acquisition loads a HAL settings file into the FPGA, allocates a DMA ring
 * buffer and begins streaming; a timer then pulls at most one whole frame per tick, decodes it and
 * shows its fields. Stop acquisition halts the device, the timer and the stream, after which the
 * ring buffer and the last frame can be exported, and Terminate frees the buffer and disposes the
 * provider. Panels and buttons are enabled and disabled so that device calls can only be reached
 * while dp is set. The ring buffer pointer, read offset, frame array and decoder are shared by the
 * start handler, the tick and the export handlers.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataProviderAPI;
using System.Runtime.InteropServices;
using System.Linq;
using System.Drawing;
using FlashUpdater;

namespace DataProviderApp.NET
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// DataProvider API
        /// </summary>
        private IDataProvider dp = null;

        /// <summary>
        /// Hard coded ring buffer size: 128 Mbytes
        /// </summary>
        private const uint sizeMax = 128 * 1024 * 1024;

        /// <summary>
        /// Ring buffer size
        /// </summary>
        private uint ringBufferSize;

        /// <summary>
        /// Pointer to the allocated DMA buffer
        /// </summary>
        private unsafe byte* ringBuffer = null;

        /// <summary>
        /// Extracting frame mutex
        /// </summary>
        private Mutex mutex = new Mutex();

        /// <summary>
        /// Current offset in the ring buffer
        /// </summary>
        private uint ringBufferOffset;

        /// <summary>
        /// Frame size in bytes
        /// </summary>
        private uint frameSize;

        /// <summary>
        /// Current frame buffer
        /// </summary>
        private byte[] frame;

        /// <summary>
        /// Frame decoder
        /// </summary>
        private FrameV13 frameDecoder;

        /// <summary>
        /// Valid frame count
        /// </summary>
        private int frameCount;

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe frmMain()
        {
            InitializeComponent();

            lblCurrentFW.Text = "";
            // GetAcqPeriod throws when nothing is selected (-1), so an index must be set before
            // the interval is read. Index 3 maps to 30 ms, which replaces the designer's 500 ms.
            // Setting it also raises cboAcqPeriod_SelectedIndexChanged, which assigns the same
            // interval.
            cboAcqPeriod.SelectedIndex = 3;
            tmrAcq.Interval = GetAcqPeriod();
            // Upgrade copies user settings kept by a previous application version into the current
            // ones. It runs before frmMain_Load reads HALSettingsPath.
            MainSettings.Default.Upgrade();
        }

        /// <summary>
        /// Quit application
        /// </summary>
        private void mnuiQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Return selected acquisition period in ms
        /// </summary>
        private int GetAcqPeriod()
        {
            // Maps the list position (Max, Very fast, Fast, Default, Slow, Very slow) to a timer
            // interval in milliseconds. For example, "Fast" is index 2 and yields 15 ms.
            switch (cboAcqPeriod.SelectedIndex)
            {
                case 0: return 1;
                case 1: return 5;
                case 2: return 15;
                case 3: return 30;
                case 4: return 100;
                case 5: return 500;
                default: throw new Exception();
            }
        }

        /// <summary>
        /// Reload settings
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Restores the path that frmMain_FormClosing stored and saved on the previous exit.
            tbHALSettings.Text = MainSettings.Default.HALSettingsPath;
        }

        /// <summary>
        /// Save settings
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The text box content is stored as is, including an empty string, even if an
            // acquisition is still running.
            MainSettings.Default.HALSettingsPath = tbHALSettings.Text;
            MainSettings.Default.Save();
        }

        /// <summary>
        /// Browse to HAL bin file
        /// </summary>
        private void btnBrowseHALSettings_Click(object sender, EventArgs e)
        {
            // The chosen path only fills the text box. The file itself is read later, in
            // btnStartAcq_Click, so it is read in whatever state it has at that moment.
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.Filter = "HAL Settings bin file (*.bin)|*.bin";
            openFileDialog.Multiselect = false;
            openFileDialog.InitialDirectory = Tools.GetInitialDirectoryHAL();

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbHALSettings.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Initialize DataProvider
        /// </summary>
        private void btnInitialize_Click(object sender, EventArgs e)
        {
            // A click while dp already exists does nothing. The button stays disabled until
            // Terminate clears dp.
            if (dp == null)
            {
                dp = DataProviderFactory.CreateDataProvider();

                pnlBeforeAcq.Enabled = true;
                btnInitialize.Enabled = false;
                btnTerminate.Enabled = true;
                mnuiRecoverDevice.Enabled = true;

                // Both helpers call into dp, so they must run after it is created. They push the
                // current state of the two coder buttons to the device, so the hardware matches
                // the UI after every initialization.
                StartStopCoder(chkCoderStartStop.Checked);
                StartStopCoderTime(chkStartStopCoderTime.Checked);

                // The pause state is read from the device rather than pushed to it. Setting
                // Checked from code raises CheckedChanged, which only recolours the button, and
                // not Click, so nothing is written back.
                chkAcquisitionPause.Checked = dp.IsAcquisitionPaused();

                UpdateCurrentFW();
                // After the status label is set, the firmware list is filled. Its selection change
                // may raise cboCurrentFW_SelectedIndexChanged.
                InitializeCboCurrentFW();
            }
        }

        /// <summary>
        /// Terminate DataProvider
        /// </summary>
        private void btnTerminate_Click(object sender, EventArgs e)
        {
            // The buffer is freed before dp is disposed because FreeBuffer is a call on dp.
            // Terminate is only re-enabled by btnStopAcq_Click, so by the time it runs the stream
            // has already been ended.
            ReleaseRingBuffer();

            if (dp != null)
            {
                dp.Dispose();
                dp = null;

                pnlBeforeAcq.Enabled = false;
                btnInitialize.Enabled = true;
                btnTerminate.Enabled = false;
                mnuiRecoverDevice.Enabled = false;
            }
        }

        /// <summary>
        /// Read HAL bin file from disk
        /// </summary>
        private byte[] GetHALSettings(string binPath)
        {
            // Reads the whole file into memory, with its length cast to int. A missing path makes
            // FileStream throw, and that exception reaches btnStartAcq_Click before any control
            // has been changed.
            BinaryReader reader = new BinaryReader(new System.IO.FileStream(binPath, System.IO.FileMode.Open, System.IO.FileAccess.Read));
            byte[] buffer = reader.ReadBytes((int)reader.BaseStream.Length);
            reader.Dispose();
            return buffer;
        }

        /// <summary>
        /// Start acquisition clicked
        /// </summary>
        private unsafe void btnStartAcq_Click(object sender, EventArgs e)
        {
            // Retrieve frame size from bin file; read first, so that a missing file leaves the
            // buttons as they were
            byte[] HALSettings = GetHALSettings(tbHALSettings.Text);

            // From here on the form is in acquisition state. The frame display is enabled, while
            // browse, terminate, firmware choice and recovery are disabled; btnStopAcq_Click
            // reverses each of these lines.
            btnStartAcq.Enabled = false;
            btnStopAcq.Enabled = true;
            pnlDPInitialized.Enabled = true;

            btnBrowseHALSettings.Enabled = false;
            btnTerminate.Enabled = false;
            cboCurrentFW.Enabled = false;
            mnuiRecoverDevice.Enabled = false;

            fixed (byte* bin = HALSettings)
            {
                // The frame size is the 32-bit value at byte offset 8 of the settings file, read
                // directly from the pinned bytes in machine byte order.
                frameSize = *((uint*)(bin + 8));
                // UpdateSettings below receives a raw pointer into HALSettings, which stays pinned
                // only inside this fixed block, so the call has to be made here.
                numFrameSize.Value = frameSize;

                // Update fpga
                if (!dp.UpdateSettings(bin, (uint)HALSettings.Length, null, 0))
                {
                    // A failed update throws after the controls above have already switched, which
                    // leaves the form in acquisition state with no stream started.
                    throw new Exception("Fail !");
                }
            }

            // Release last ring buffer
            ReleaseRingBuffer();

            // Allocate buffer
            ringBufferSize = (sizeMax / frameSize) * frameSize;
            // The previous buffer, kept after the last stop for export, was released just above.
            // The new size is rounded down to a whole number of frames so that no frame straddles
            // the buffer end. For example, a frameSize of 1000 gives 134217728 / 1000 = 134217
            // frames, or 134,217,000 bytes. A frameSize of 0 makes the division throw.
            ringBuffer = dp.CreateBuffer(ringBufferSize);

            // Start DMA transfert
            if (!dp.BeginStream(ringBuffer, ringBufferSize))
            {
                throw new Exception("Fail !");
            }

            // Reset some variables
            ringBufferOffset = 0;
            // Reading restarts at the start of the buffer to match the new stream. The frame array
            // and the decoder are replaced together: the tick copies into frame in place and then
            // calls Update() with no argument, so the decoder is never handed any other buffer.
            frameCount = 0;
            numFrameCount.Value = 0;
            frame = new byte[frameSize];
            frameDecoder = new FrameV13(frame);

            // Initialize datagridview
            dgvFrame.Rows.Clear();
            // This row order must match the indexes written in tmrAcq_Tick. Rows 2 to 7 show
            // Coder[0] to Coder[5].
            dgvFrame.RowCount = 8;
            dgvFrame.Rows[0].Cells[0].Value = "Valid frame";
            dgvFrame.Rows[1].Cells[0].Value = "FrameNum";
            dgvFrame.Rows[2].Cells[0].Value = "Coder1";
            dgvFrame.Rows[3].Cells[0].Value = "Coder2";
            dgvFrame.Rows[4].Cells[0].Value = "Coder3";
            dgvFrame.Rows[5].Cells[0].Value = "CoderTime";
            dgvFrame.Rows[6].Cells[0].Value = "CoderTrigger";
            dgvFrame.Rows[7].Cells[0].Value = "CoderTimeµs";

            // Start acquisition
            if (!dp.StartAcquisition())
            {
                // The timer is only enabled after this succeeds. On failure the exception leaves
                // the stream begun and the buffer allocated.
                throw new Exception("Fail !");
            }

            // Start timer to read only complete frame
            tmrAcq.Enabled = true;
        }

        /// <summary>
        /// Extracting frame
        /// </summary>
        private unsafe void tmrAcq_Tick(object sender, EventArgs e)
        {
            // The mutex is held for the whole tick, including any save dialog that SaveFrame
            // opens. btnStopAcq_Click takes the same mutex before ending the stream.
            mutex.WaitOne();

            // Refresh acquisition status
            chkAcquisitionPause.Checked = dp.IsAcquisitionPaused();

            // Refresh data count
            uint dataInFifo = dp.UpdateStream(0);
            // This call passes 0 and comes before any copy, so its result is used only as the byte
            // count currently available. Nothing is read until a full frame is present, and at
            // most one frame is consumed per tick; the remainder waits for later ticks.
            numProduced.Value = dataInFifo;
            if (dataInFifo >= frameSize)
            {
                // Copy frame from DMA buffer to byte[]
                uint offset = ringBufferOffset;
                // The offset is captured before it advances so that SaveFrame can name the file
                // after this frame's position in the buffer.
                fixed (byte* data = frame)
                {
                    // ringBufferSize is a whole multiple of frameSize, so offset plus frameSize
                    // never passes the buffer end and a single contiguous copy is enough.
                    memcpy(data, ringBuffer + ringBufferOffset, (int)frameSize);
                }

                // Update pointer
                ringBufferOffset += frameSize;
                // After the last frame the offset lands exactly on ringBufferSize and is reset.
                // For example, three 1000-byte frames in a 3000-byte buffer are read at 0, 1000,
                // 2000, then 0 again.
                if (ringBufferOffset >= ringBufferSize)
                {
                    ringBufferOffset = 0;
                }

                // Release this frame
                dataInFifo = dp.UpdateStream(frameSize);
                // The count shown now is what remains after this frame has been handed back.
                numProduced.Value = dataInFifo;

                // Decode frame
                frameDecoder.Update();

                // Refresh datagridview
                dgvFrame.Rows[0].Cells[1].Value = frameDecoder.IsValid;
                // Fields are shown for every decoded frame, valid or not.
                dgvFrame.Rows[1].Cells[1].Value = frameDecoder.FrameNum;
                dgvFrame.Rows[2].Cells[1].Value = frameDecoder.Coder[0];
                dgvFrame.Rows[3].Cells[1].Value = frameDecoder.Coder[1];
                dgvFrame.Rows[4].Cells[1].Value = frameDecoder.Coder[2];
                dgvFrame.Rows[5].Cells[1].Value = frameDecoder.Coder[3];
                dgvFrame.Rows[6].Cells[1].Value = frameDecoder.Coder[4];
                dgvFrame.Rows[7].Cells[1].Value = frameDecoder.Coder[5];

                if (frameDecoder.IsValid)
                {
                    // frameCount counts only valid frames since the last start.
                    frameCount++;
                    numFrameCount.Value = frameCount;
                }
                else
                {
                    // When the menu option is checked, the first invalid frame stops the timer and
                    // the device and offers to save that frame. The stream stays open, and Stop
                    // acquisition remains enabled to finish the shutdown.
                    if (mnuStopAcquisitionOnFirstBadFrame.Checked)
                    {
                        // Stop timer
                        tmrAcq.Enabled = false;

                        // Save frame
                        SaveFrame(offset);
                    }
                }
            }

            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Save frame to disk
        /// </summary>
        private void SaveFrame(uint offset)
        {
            // Only acquisition is stopped here, not the stream. btnStopAcq_Click later calls
            // StopAcquisition again and then ends the stream.
            dp.StopAcquisition();

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Frame file (*.bin)|*.bin";
            // The name carries the frame's byte offset in the ring buffer. For example, the third
            // 1000-byte frame is saved as frame_2000.bin.
            saveFileDialog.FileName = "frame_" + offset.ToString() + ".bin";
            saveFileDialog.CheckPathExists = true;
            byte[] buffer = frame.ToArray();
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                using (BinaryWriter writer = new BinaryWriter(System.IO.File.Open(saveFileDialog.FileName, System.IO.FileMode.Create)))
                {
                    writer.Write(buffer);
                }
            }
        }

        /// <summary>
        /// Stop acquisition clicked
        /// </summary>
        private unsafe void btnStopAcq_Click(object sender, EventArgs e)
        {
            // Stop acquisition
            if (!dp.StopAcquisition())
            {
                throw new Exception("Failed !");
            }

            // Stop timer
            tmrAcq.Enabled = false;

            // Will be release when tmrAcq tick is finished
            mutex.WaitOne();
            // The timer is disabled first so that no new tick starts. Taking and releasing the
            // mutex then waits for any tick that holds it, so EndStream never runs while a tick is
            // copying from ringBuffer.
            mutex.ReleaseMutex();

            // Stop DMA transfert
            if (!dp.EndStream())
            {
                throw new Exception("Failed !");
            }

            // Each line undoes the matching change made by btnStartAcq_Click.
            btnStartAcq.Enabled = true;
            btnStopAcq.Enabled = false;
            pnlDPInitialized.Enabled = false;

            btnBrowseHALSettings.Enabled = true;
            btnTerminate.Enabled = true;
            cboCurrentFW.Enabled = true;
            mnuiRecoverDevice.Enabled = true;

            // The buffer is kept with its last contents so it can be exported. It is freed only by
            // the next start or by Terminate, through ReleaseRingBuffer.
            if (ringBuffer != null)
            {
                mnuExportRingBuffer.Enabled = true;
                mnuExportLastFrame.Enabled = true;
            }
        }

        /// <summary>
        /// Release last buffer
        /// </summary>
        private unsafe void ReleaseRingBuffer()
        {
            // Does nothing when no buffer exists, so it can be called from both the start and
            // terminate paths. Once the buffer is freed, the export menus are disabled and
            // ringBuffer becomes null, which the export handler checks.
            if (ringBuffer != null)
            {
                mnuExportRingBuffer.Enabled = false;
                mnuExportLastFrame.Enabled = false;

                dp.FreeBuffer(ringBuffer);
                ringBuffer = null;
                ringBufferSize = 0;
            }
        }

        /// <summary>
        /// Click to Start/Stop coder
        /// </summary>
        private void btnCoderStartStop_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only after construction: the designer sets Checked before attaching this
            // handler, so no device call happens while dp is still null.
            StartStopCoder(chkCoderStartStop.Checked);
        }

        /// <summary>
        /// Start or Stop coder
        /// </summary>
        private void StartStopCoder(bool started)
        {
            // Reached from btnInitialize_Click after dp is created, and from the checkbox, which
            // sits in pnlDPInitialized and is enabled only during an acquisition. In both cases dp
            // is set.
            chkCoderStartStop.Text = started ? "Started" : "Stopped";
            chkCoderStartStop.BackColor = started ? Color.LightGreen : Color.LightCoral;
            dp.StartStopCoder(started);
        }

        /// <summary>
        /// Click to Start/Stop timer
        /// </summary>
        private void chkStartStopCoderTime_CheckedChanged(object sender, EventArgs e)
        {
            StartStopCoderTime(chkStartStopCoderTime.Checked);

        }

        /// <summary>
        /// Start or Stop timer 
        /// </summary>
        private void StartStopCoderTime(bool started)
        {
            // Same pattern as StartStopCoder, but the state goes to the device timer through
            // StartStopTimer.
            chkStartStopCoderTime.Text = started ? "Started" : "Stopped";
            chkStartStopCoderTime.BackColor = started ? Color.LightGreen : Color.LightCoral;
            dp.StartStopTimer(started);
        }

        /// <summary>
        /// Change acquisition mode
        /// </summary>
        private void chkAcquisitionMode_CheckedChanged(object sender, EventArgs e)
        {
            // Only relabels and recolours the button. It also runs on changes made from code in
            // the tick and in initialization, while device writes come only from the Click
            // handler.
            chkAcquisitionPause.Text = chkAcquisitionPause.Checked ? "Visualization" : "Acquisition";
            chkAcquisitionPause.BackColor = chkAcquisitionPause.Checked ? Color.LightGreen : Color.LightCoral;
        }

        /// <summary>
        /// Pause or resume acquisition
        /// </summary>
        private void SetAcquisitionPause(bool paused)
        {
            dp.SetAcquisitionPaused(paused);
        }

        /// <summary>
        /// A CheckBox raises Click after its state toggles, so the new state is the one sent.
        /// Checked requests a pause and is shown as "Visualization".
        /// </summary>
        private void chkAcquisitionMode_Click(object sender, EventArgs e)
        {
            SetAcquisitionPause(chkAcquisitionPause.Checked);
        }

        /// <summary>
        /// Update lblCurrentFW label
        /// </summary>
        private void UpdateCurrentFW()
        {
            IFwInfo fw = dp.GetCurrentFwInfo();
            lblCurrentFW.Text = fw.ToString();
        }

        /// <summary>
        /// Initialize cboCurrentFW combobox
        /// </summary>
        private void InitializeCboCurrentFW()
        {
            // Clear previous data
            cboCurrentFW.Items.Clear();

            // Scan flash memory
            IFwInfo fw = null;
            IFwInfo currentFw;
            // Only bootable groups are scanned, and only slots with an available bitstream are
            // listed. A null info for any slot shows a message and returns, leaving the list
            // partly filled with nothing selected.
            for (int groupIdx = 0; groupIdx < dp.GetFlashFwGroupCount(); groupIdx++)
            {
                if (dp.IsFlashFwGroupBootable(groupIdx))
                {
                    for (int slotIdx = 0; slotIdx < dp.GetFlashFwSlotCount(groupIdx); slotIdx++)
                    {
                        fw = dp.GetFwInfo(groupIdx, slotIdx);

                        if (fw == null)
                        {
                            MessageBox.Show(this, "Failed !");
                            return;
                        }

                        if (fw.BitstreamAvailable)
                        {
                            cboCurrentFW.Items.Add(fw);
                        }
                    }
                }
            }

            // Select current firmware
            currentFw = dp.GetCurrentFwInfo();

            if (currentFw == null)
            {
                throw new Exception();
            }

            // Select current firmware
            cboCurrentFW.SelectedItem = null;
            // Matching uses group and slot only. Setting SelectedItem raises
            // cboCurrentFW_SelectedIndexChanged, which reprograms only if group, slot, raw
            // timestamp or version differ from the running firmware.
            foreach (IFwInfo fwInfo in cboCurrentFW.Items)
            {
                if (currentFw.GroupIdx == fwInfo.GroupIdx && currentFw.SlotIdx == fwInfo.SlotIdx)
                {
                    cboCurrentFW.SelectedItem = fwInfo;
                }
            }

            if (cboCurrentFW.SelectedItem == null)
            {
                // If the running firmware is not among the listed slots, its text appears in the
                // box with no item selected.
                cboCurrentFW.Text = currentFw.ToString();
            }
        }

        /// <summary>
        /// Restart acquisition with a new FPGA
        /// </summary>
        private void cboCurrentFW_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selected FW
            IFwInfo fw = (IFwInfo)cboCurrentFW.SelectedItem;

            if (fw != null)
            {
                // Current FW
                IFwInfo currentFw = dp.GetCurrentFwInfo();

                // Programming happens only when one of these four fields differs, so selecting the
                // running slot again does nothing.
                if (currentFw.GroupIdx != fw.GroupIdx || currentFw.SlotIdx != fw.SlotIdx || currentFw.TimestampRaw != fw.TimestampRaw || currentFw.Version != fw.Version)
                {
                    // Program new fpga
                    pnlBeforeAcq.Enabled = false;
                    lblCurrentFW.Text = "FPGA programmation in progress...";
                    // DoEvents lets the disabled panel and the progress text repaint before
                    // ProgramFPGA blocks the UI thread. If programming fails, the exception leaves
                    // the panel disabled and the progress text in place.
                    Application.DoEvents();

                    // Program new fpga
                    if (!dp.ProgramFPGA(fw.GroupIdx, fw.SlotIdx))
                    {
                        throw new Exception();
                    }

                    // Update current firmware
                    UpdateCurrentFW();

                    // Enable button
                    pnlBeforeAcq.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Change acquisition period
        /// </summary>
        private void cboAcqPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Update timer
            tmrAcq.Interval = GetAcqPeriod();
        }

        /// <summary>
        /// Available only while dp exists and no acquisition runs. A failure is reported in a
        /// message box and the form is left as it was.
        /// </summary>
        private void mnuiRecoverDevice_Click(object sender, EventArgs e)
        {
            if (!dp.RecoverDevice())
            {
                MessageBox.Show(this, "Failed !");
            }
        }

        /// <summary>
        /// Imports the C runtime memcpy, which copies count bytes between unmanaged addresses.
        /// tmrAcq_Tick uses it to move a frame from the DMA buffer into the pinned frame array.
        /// </summary>
        [DllImport("msvcrt.dll", EntryPoint = "memcpy")]
        private static extern unsafe void* memcpy(void* dest, void* src, int count);

        /// <summary>
        /// Reset input1 value
        /// </summary>
        private void input1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each reset item sends a single coder flag to ResetCoderValues. The other four
            // handlers differ only in which flag they send.
            uint flags = DPGEN2_FLAG_CODER.CODER_1;
            dp.ResetCoderValues(flags);
        }

        /// <summary>
        /// Reset input2 value
        /// </summary>
        private void input2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uint flags = DPGEN2_FLAG_CODER.CODER_2;
            dp.ResetCoderValues(flags);
        }

        /// <summary>
        /// Reset input3 value
        /// </summary>
        private void input3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uint flags = DPGEN2_FLAG_CODER.CODER_3;
            dp.ResetCoderValues(flags);
        }

        /// <summary>
        /// Reset time value
        /// </summary>
        private void timeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uint flags = DPGEN2_FLAG_CODER.CODER_TIME;
            dp.ResetCoderValues(flags);
        }

        /// <summary>
        /// Reset trigger value
        /// </summary>
        private void triggerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uint flags = DPGEN2_FLAG_CODER.CODER_TRIG;
            dp.ResetCoderValues(flags);
        }

        /// <summary>
        /// Export all last acquisition
        /// </summary>
        private unsafe void mnuExportRingBuffer_Click(object sender, EventArgs e)
        {
            // Exports the whole buffer from byte 0, not from the read offset. The file length
            // equals ringBufferSize, for example 134,217,000 bytes with 1000-byte frames.
            if (ringBuffer != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "RingBuffer file (*.bin)|*.bin";
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.InitialDirectory = Tools.GetInitialDirectoryLog();

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (BinaryWriter writer = new BinaryWriter(System.IO.File.Open(saveFileDialog.FileName, System.IO.FileMode.Create)))
                    {
                        byte[] buffer = new byte[ringBufferSize];
                        fixed (byte* pBuffer = buffer)
                        {
                            // The unmanaged bytes are copied into a pinned managed array so that
                            // BinaryWriter can write them.
                            Buffer.MemoryCopy(ringBuffer, pBuffer, ringBufferSize, ringBufferSize);
                        }
                        writer.Write(buffer);
                    }
                }
            }
        }

        private void mnuStopAcquisitionOnFirstBadFrame_Click(object sender, EventArgs e)
        {
            // The designer does not set CheckOnClick, so the check mark is toggled here.
            // tmrAcq_Tick reads it on each invalid frame.
            mnuStopAcquisitionOnFirstBadFrame.Checked = !mnuStopAcquisitionOnFirstBadFrame.Checked;
        }

        /// <summary>
        /// Save last frame to disk
        /// </summary>
        private void mnuExportLastFrame_Click(object sender, EventArgs e)
        {
            // frame holds the last frame copied by tmrAcq_Tick, valid or not. Before any frame
            // arrives after a start, it holds the zeros from its allocation.
            if (frame != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Frame buffer file (*.bin)|*.bin";
                saveFileDialog.CheckPathExists = true;
                saveFileDialog.InitialDirectory = Tools.GetInitialDirectoryLog();

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    using (BinaryWriter writer = new BinaryWriter(System.IO.File.Open(saveFileDialog.FileName, System.IO.FileMode.Create)))
                    {
                        writer.Write(frame);
                    }
                }
            }
        }
    }
}

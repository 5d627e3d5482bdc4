/*
 * Reads and writes one device system-info record, chosen through the SystemInfo property, by way
 * of the DPFwMgr assigned to dpFwMgr. Browse puts a chosen file path into the read-only path box,
 * and a change to that text enables Update only when the file exists. Dump asks the manager for
 * the record's maximum size, reads into a buffer of that size, trims it to the size returned and
 * saves it either as raw bytes or, for calibration data saved as CSV, as one 16-bit value per
 * line. Update loads the chosen file, pads it to the maximum size and writes the whole buffer
 * back, and calibration data also gets a CRC32 placed before the padding. Both dpFwMgr and
 * SystemInfo must be set before the buttons are used.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataProviderAPI.native;
using System.Buffers.Binary;

namespace FlashUpdater
{
    /// <summary>
    /// Firmware management control
    /// </summary>
    public partial class EpromCtrl : UserControl
    {
        /// <summary>
        /// Record identifier used by all three button handlers; set it through SystemInfo so the
        /// group box is refreshed.
        /// </summary>
        private DPAPI_SystemInfo.SystemInfoId systemInfoId;
        private static readonly string CsvFileFilter = "CSV files(*.csv)|*.csv";
        private static readonly string DatFileFilter = "DAT files(*.dat)|*.dat";
        private static readonly string AllFileFilter = "All files(*.*)|*.*";
        /// <summary>
        /// Dialog filters per record id; Browse and Dump index this directly, so an id without an
        /// entry makes the indexer throw KeyNotFoundException. Only calibration also offers DAT and
        /// all-files choices besides CSV.
        /// </summary>
        private static readonly Dictionary<DPAPI_SystemInfo.SystemInfoId, string> FileFilterMap = new Dictionary<DPAPI_SystemInfo.SystemInfoId, string>
        {
            { DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_SystemSN, CsvFileFilter },
            { DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_AuthKey, CsvFileFilter },
            { DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_RC1Key, CsvFileFilter },
            { DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_RC2Key, CsvFileFilter },
            { DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration, String.Join("|", CsvFileFilter, DatFileFilter, AllFileFilter) }
        };

        /// <summary>
        /// Case-insensitive extension test, so "Cal.CSV" counts as CSV.
        /// </summary>
        private static bool isCsv(string fileName)
        {
            return fileName.ToLower().EndsWith(".csv");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EpromCtrl()
        {
            InitializeComponent();
        }

        public DPAPI_SystemInfo.SystemInfoId SystemInfo
        {
            get 
            {
                return systemInfoId;
            }
            // Setting the id also refreshes the displayed name through update.
            set 
            {
                systemInfoId = value;
                update();
            }
        }

        public DPFwMgr dpFwMgr { get; set; }

        /// <summary>
        /// Shows the enum member's Description attribute in tbGroup when it has one, else the
        /// member name itself.
        /// </summary>
        private void update()
        {
            String displayStr = systemInfoId.ToString();
            // Looks up the enum field by its name so its attributes can be read.
            var fieldInfo = systemInfoId.GetType().GetField(displayStr);
            DescriptionAttribute[] attributeArray = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if((attributeArray != null) && (attributeArray.Length > 0))
            {
                displayStr = attributeArray[0].Description;
            }
            tbGroup.Text = displayStr;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.CheckFileExists = true;
            fileDialog.CheckPathExists = true;
            fileDialog.Filter = FileFilterMap[systemInfoId];
            fileDialog.Multiselect = false;
            fileDialog.InitialDirectory = Tools.GetInitialDirectoryHAL();
            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                tbFwBin.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// The dialog filter follows the record id, and for calibration data the chosen file
        /// extension then decides the output format.
        /// </summary>
        private unsafe void btnDump_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.CheckFileExists = false;
            fileDialog.CheckPathExists = true;
            fileDialog.Filter = FileFilterMap[systemInfoId];
            fileDialog.InitialDirectory = Tools.GetInitialDirectoryLog();
            if (fileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    uint sizeMax = 0;
                    if (!dpFwMgr.GetSystemInfoSizeMax(systemInfoId, ref sizeMax))
                    {
                        throw new Exception("Failed to get system info size max");
                    }
                    Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  sizeMax=" + sizeMax.ToString());
                    // Read buffer sized to the largest the record can hold; the read reports how
                    // many bytes it actually filled.
                    var bytes = new byte[(int)sizeMax];
                    // Pins the array so the native pointer stays valid for the whole read.
                    fixed (byte* pBytes = bytes)
                    {
                        uint size = 0;
                        if (!dpFwMgr.ReadSystemInfo(systemInfoId, pBytes, sizeMax, ref size))
                        {
                            throw new Exception("Failed to read system info");
                        }
                        Console.WriteLine("Read systemInfoId=" + systemInfoId.ToString() + "  size=" + size.ToString());
                        // Trims to the reported size, so only the bytes actually returned are
                        // saved.
                        Array.Resize(ref bytes, Convert.ToInt32(size));
                        if (systemInfoId == DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration && isCsv(fileDialog.FileName))
                        {
                            // Reinterprets the bytes as signed 16-bit words in machine byte order;
                            // an odd trailing byte is dropped, so 7 bytes give 3 words.
                            var words = new short[bytes.Length / 2];
                            Buffer.BlockCopy(bytes, 0, words, 0, words.Length * 2);
                            // Each value goes on its own line with a trailing comma on all but the
                            // last, e.g. words 1 and -2 become "1,\r\n-2"; the CSV parser in
                            // btnUpdate_Click reads this form back.
                            var content = string.Join(",\r\n", words);
                            File.WriteAllText(fileDialog.FileName, content);
                            MessageBox.Show(this, String.Format("Dump done: {0} line(s) copied", words.Length), "Eprom", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            File.WriteAllBytes(fileDialog.FileName, bytes);
                            MessageBox.Show(this, String.Format("Dump done: {0} byte(s) copied", size), "Eprom", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show(this, "Dump failed: " + exp, "Eprom", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Builds a buffer of exactly sizeMax bytes from the chosen file and writes it whole; any
        /// failure, including parse and I/O errors, lands in the catch and is shown in a message
        /// box.
        /// </summary>
        private unsafe void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                uint sizeMax = 0;
                if (!dpFwMgr.GetSystemInfoSizeMax(systemInfoId, ref sizeMax))
                {
                    throw new Exception("Failed to get system info size max");
                }
                Console.WriteLine("systemInfoId =" + systemInfoId.ToString() + "  sizeMax=" + sizeMax.ToString());
                byte[] bytes = null;
                if (systemInfoId == DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration)
                {
                    // CSV input uses the text form Dump produces: comma-separated signed 16-bit
                    // integers, any number per line.
                    if (isCsv(tbFwBin.Text)) // .csv
                    {
                        var lines = File.ReadAllLines(tbFwBin.Text);
                        List<short> words = new List<short>();
                        foreach(var line in lines)
                        {
                            foreach( var item in line.Split(','))
                            {
                                // Skips the empty item left by a trailing comma, and blank lines.
                                if (string.IsNullOrWhiteSpace(item))
                                {
                                    continue;
                                }
                                // Throws FormatException or OverflowException for text that is not
                                // an integer within -32768..32767, which aborts the update.
                                short word = short.Parse(item);
                                words.Add(word);
                            }
                        }

                        // convert the array to bytes array, NOT including the CRC at the end.
                        var calibrations = words.ToArray();
                        // Two bytes per word, copied in machine byte order, mirroring Dump.
                        bytes = new byte[calibrations.Length * 2];
                        Buffer.BlockCopy(calibrations, 0, bytes, 0, bytes.Length);
                    }
                    else // .dat
                    {
                        // DAT input is taken as raw bytes without conversion.
                        bytes = File.ReadAllBytes(tbFwBin.Text);
                    }
                    // Final layout is data, then the 4 CRC bytes, then 0xFF up to sizeMax; for
                    // sizeMax 64 and 10 data bytes, bytes 0-9 are data, 10-13 the CRC and 14-63
                    // 0xFF. If data plus CRC exceed sizeMax, Buffer.BlockCopy throws
                    // ArgumentException and the catch reports it.
                    uint crc = 0;
                    fixed (byte* pBytes = bytes)
                    {
                        // The native library computes the CRC32 over the data bytes only, before
                        // any padding is added.
                        DPAPI_SystemInfo.DP_GetCRC32FromBuffer(pBytes, Convert.ToUInt32(bytes.Length), ref crc);
                    }
                    // Convert int32 crc value to byte array equivalent
                    byte[] crcBytes = BitConverter.GetBytes(crc);

                    // fill the buffer with 0xff 
                    var buffer = Enumerable.Repeat((byte)0xff, Convert.ToInt32(sizeMax)).ToArray();
                    // copy the bytes
                    Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
                    // copy the crc
                    Buffer.BlockCopy(crcBytes, 0, buffer, bytes.Length, crcBytes.Length);
                    bytes = buffer;            
                }
                else
                {
                    // Other records are written as raw file bytes padded with 0x0A up to sizeMax,
                    // with no CRC; a file longer than sizeMax makes the copy throw.
                    bytes = File.ReadAllBytes(tbFwBin.Text);
                    // fill the buffer with 0x0a 
                    var buffer = Enumerable.Repeat((byte)0x0A, Convert.ToInt32(sizeMax)).ToArray();
                    // copy the bytes
                    Buffer.BlockCopy(bytes, 0, buffer, 0, bytes.Length);
                    bytes = buffer;
                }

                if (bytes.Length > sizeMax)
                {
                    throw new Exception(String.Format("Bytes count exceeds size max: {0} > {1}", bytes.Length, sizeMax));
                }
                fixed (byte* pBytes = bytes)
                {
                    Console.WriteLine("Write systemInfoId =" + systemInfoId.ToString() + "  size=" + bytes.Length.ToString());
                    // The full padded buffer is written, so the reported byte count equals
                    // sizeMax.
                    if (!dpFwMgr.WriteSystemInfo(systemInfoId, pBytes, Convert.ToUInt32(bytes.Length)))
                    {
                        throw new Exception("Failed to write system info");
                    }
                    MessageBox.Show(this, String.Format("Eprom updated: {0} byte(s) written", bytes.Length), "Eprom", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this, "Failed to update eprom: " + exp, "Eprom", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The path box is read-only, so only Browse sets it; Update stays enabled only while the
        /// path names an existing file.
        /// </summary>
        private void tbFwBin_TextChanged(object sender, EventArgs e)
        {
            btnUpdate.Enabled = System.IO.File.Exists(tbFwBin.Text);
        }
    }
}

/*
 * Checks the flash updater's main form and its DPFwMgr, each test in a fresh HalHome. The form
 * test compares the EpromCtrl panels with the keys of the control's private FileFilterMap. It also
 * requires every panel to share the one manager passed in. The other tests use the manager
 * directly: a full-size system-info write and read, then a slot update, check, dump and erase
 * cycle.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataProviderAPI.native;
using FlashUpdater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FlashUpdaterTests
{
    [Fact]
    public void MainFormHoldsOnePanelPerMappedAreaSharingTheManager()
    {
        using (new HalHome())
        using (var dpFwMgr = new DPFwMgr())
        using (var form = new FrmMain(dpFwMgr))
        {
            // The private static map is read by reflection; sorting both sides makes the
            // comparison independent of panel order.
            var map = (IDictionary)typeof(EpromCtrl).GetField("FileFilterMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var panels = form.Controls.OfType<EpromCtrl>().ToList();
            Assert.Equal(map.Keys.Cast<DPAPI_SystemInfo.SystemInfoId>().OrderBy(id => id), panels.Select(p => p.SystemInfo).OrderBy(id => id));
            Assert.All(panels, p => Assert.Same(dpFwMgr, p.dpFwMgr));
            Assert.Equal("Calibration", panels.Single(p => p.SystemInfo == DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration).Controls["tbGroup"].Text);
        }
    }

    [Fact]
    public unsafe void AreaPaddedToSizeMaxIsWrittenAndReadBack()
    {
        using (new HalHome())
        using (var dpFwMgr = new DPFwMgr())
        {
            var id = DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration;
            uint sizeMax = 0, size = 0;
            Assert.True(dpFwMgr.GetSystemInfoSizeMax(id, ref sizeMax));
            // Fills the whole area with 0xFF and overlays the shorts 1, -1 and 300 as six raw
            // bytes in machine order, so the write is exactly sizeMax long.
            var written = Enumerable.Repeat((byte)0xFF, (int)sizeMax).ToArray();
            Buffer.BlockCopy(new short[] { 1, -1, 300 }, 0, written, 0, 6);
            var read = new byte[sizeMax];
            fixed (byte* pWritten = written)
            fixed (byte* pRead = read)
            {
                Assert.True(dpFwMgr.WriteSystemInfo(id, pWritten, sizeMax));
                Assert.True(dpFwMgr.ReadSystemInfo(id, pRead, sizeMax, ref size));
            }
            // The read must report all sizeMax bytes, trailing 0xFF included, and match the
            // written array byte for byte.
            Assert.Equal(sizeMax, size);
            Assert.Equal(written, read);
        }
    }

    [Fact]
    public void FlashSlotIsUpdatedCheckedAndErased()
    {
        using (new HalHome())
        using (var dpFwMgr = new DPFwMgr())
        {
            string info = Path.Combine(AppContext.BaseDirectory, "firmware", "APP_2.0.info");
            string bin = Path.Combine(AppContext.BaseDirectory, "firmware", "APP_2.0.bin");
            Assert.Equal(3, dpFwMgr.GetFlashFwGroupCount());
            Assert.Equal("APP", dpFwMgr.GetFlashFwGroupName(1));
            // Group 1 holds three slots, and slot 2 is the one written.
            Assert.Equal(3, dpFwMgr.GetFlashFwSlotCount(1));
            Assert.True(dpFwMgr.CheckSlot(1, 2, info, bin));
            Assert.True(dpFwMgr.GetUpdateSlotDuration(1, 2, info, bin) > 0);
            Assert.True(dpFwMgr.UpdateSlot(1, 2, info, bin));
            Assert.False(dpFwMgr.CheckSlot(1, 2, info, bin));
            Assert.True(dpFwMgr.GetFwInfo(1, 2).BitstreamAvailable);
            // Only the image's length is compared, because the dump spans the whole slot.
            Assert.Equal(File.ReadAllBytes(bin), dpFwMgr.GetFlashSlotDataDump(1, 2).Take((int)new FileInfo(bin).Length));
            Assert.True(dpFwMgr.EraseSlot(1, 2));
            Assert.False(dpFwMgr.GetFwInfo(1, 2).BitstreamAvailable);
        }
    }
}

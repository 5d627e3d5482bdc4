using System;
using DataProviderAPI;
using DataProviderAPI.native;

namespace FlashUpdater
{
    /// <summary>
    /// Data provider FW Manager
    /// </summary>
    public class DPFwMgr : IDisposable
    {
        /// <summary>
        /// Holds the provider created in the constructor; every public method forwards to it, so
        /// none may be called after Dispose.
        /// </summary>
        private IDataProvider dataProvider;

        // Constructor.
        public DPFwMgr()
        {
            // The provider is created once per manager, and Dispose releases it, so one manager
            // should be shared rather than created per call.
            dataProvider = DataProviderFactory.CreateDataProvider();
        }
        // Destructor.
        public void Dispose()
        {
            // Releases the provider; calls made on this manager afterwards go to a disposed
            // provider.
            dataProvider.Dispose();
        }

        /// <summary>
        /// Get the current FW info.
        /// </summary>
        /// <returns>the FW info</returns>
        public IFwInfo GetCurrentFwInfo()
        {
            return dataProvider.GetCurrentFwInfo();
        }

        /// <summary>
        /// Get the flash fw group count.
        /// </summary>
        /// <returns>The count</returns>
        public int GetFlashFwGroupCount()
        {
            return dataProvider.GetFlashFwGroupCount();
        }

        /// <summary>
        /// Get the flash fw group name.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <returns>The name</returns>
        public String GetFlashFwGroupName(int groupIdx)
        {
            return dataProvider.GetFlashFwGroupName(groupIdx);
        }

        /// <summary>
        /// Get a flash fw group slot count.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <returns>The count</returns>
        public int GetFlashFwSlotCount(int groupIdx)
        {
            return dataProvider.GetFlashFwSlotCount(groupIdx);
        }

        /// <summary>
        /// Get the FW info in the certain group/slot.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <returns></returns>
        public IFwInfo GetFwInfo(int groupIdx, int slotIdx)
        {
            return dataProvider.GetFwInfo(groupIdx, slotIdx);
        }

        /// <summary>
        /// Check if can flash or update to a flash slot in the certain group.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <param name="pcFwInfoFile">The FW info file for PC firmware, pass null if boot slot</param>
        /// <param name="pcFwBinFile">The FW BIN file for PC firmware, pass null if boot slot</param>
        /// <returns>true if can flash, else false</returns>
        public bool CheckSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            return dataProvider.CheckSlot(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile);
        }

        /// <summary>
        /// Update to a flash slot in the certain group
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <param name="pcFwInfoFile">The FW info file for PC firmware, pass null if boot slot</param>
        /// <param name="pcFwBinFile">The FW BIN file for PC firmware, pass null if boot slot</param>
        /// <returns>true if can flash, else false</returns>
        public bool UpdateSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            return dataProvider.UpdateSlot(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile);
        }

        /// <summary>
        /// Get the update slot duration in millisecond.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <param name="pcFwInfoFile">The FW info file for PC firmware, pass null if boot slot</param>
        /// <param name="pcFwBinFile">The FW BIN file for PC firmware, pass null if boot slot</param>
        /// <returns></returns>
        public int GetUpdateSlotDuration(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            return dataProvider.GetUpdateSlotDuration(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile);
        }

        /// <summary>
        /// Erase flash slot in the certain group.
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <returns></returns>
        public bool EraseSlot(int groupIdx, int slotIdx)
        {
            return dataProvider.EraseSlot(groupIdx, slotIdx);
        }

        /// <summary>
        /// Call it to get flash slots data dump
        /// </summary>
        /// <returns>The bytes or null if failed</returns>
        public byte[] GetFlashDump()
        {
            return dataProvider.GetFlashDump();
        }

        /// <summary>
        /// Call it to get flash slot data dump
        /// </summary>
        /// <param name="groupIdx">The zero based group index</param>
        /// <param name="slotIdx">The zero based slot index</param>
        /// <returns>The bytes or null if failed</returns>
        public byte[] GetFlashSlotDataDump(int groupIdx, int slotIdx)
        {
            return dataProvider.GetFlashSlotDataDump(groupIdx, slotIdx);
        }

        /// <summary>
        /// Check if a system info status is available or not.
        /// </summary>
        /// <param name="systemInfoId">The target system info identifier to be checked</param>
        /// <param name="available">Returns whether this system info is available or not</param>
        /// <returns></returns>
        public bool IsSystemInfoAvailable(DPAPI_SystemInfo.SystemInfoId systemInfoId, ref bool available)
        {
            // The return value reports whether the query itself succeeded; whether the area exists
            // comes back through available, so both must be checked.
            return dataProvider.IsSystemInfoAvailable(systemInfoId, ref available);
        }

        /// <summary>
        /// Get the size max of a certain system info.
        /// </summary>
        /// <param name="systemInfoId">The target system info identifier</param>
        /// <param name="sizeMax">Returns the size max</param>
        public bool GetSystemInfoSizeMax(DPAPI_SystemInfo.SystemInfoId systemInfoId, ref uint sizeMax)
        {
            // The size max is the capacity of the area; the panel uses it both to size read
            // buffers and to pad written data to this exact length.
            return dataProvider.GetSystemInfoSizeMax(systemInfoId, ref sizeMax);
        }

        /// <summary>
        /// Read the size of a certain system info.
        /// </summary>
        /// <param name="systemInfoId">The target system info identifier</param>
        /// <param name="buffer">The read back data buffer</param>
        /// <param name="sizeMax">The buffer size max</param>
        /// <param name="size">Returns the size that actually written to the buffer</param>
        public unsafe bool ReadSystemInfo(DPAPI_SystemInfo.SystemInfoId systemInfoId, byte* buffer, uint sizeMax, ref uint size)
        {
            // The buffer must hold at least sizeMax bytes and stay pinned for the whole call; size
            // reports how many bytes were actually filled, which may be fewer.
            return dataProvider.ReadSystemInfo(systemInfoId, buffer, sizeMax, ref size);
        }

        /// <summary>
        /// Write a certain system info.
        /// </summary>
        /// <param name="systemInfoId">The target system info identifier</param>
        /// <param name="buffer">The data to be written</param>
        /// <param name="size">The buffer size</param>
        public unsafe bool WriteSystemInfo(DPAPI_SystemInfo.SystemInfoId systemInfoId, byte* buffer, uint size)
        {
            // The buffer must hold size bytes and stay pinned during the call; the panel always
            // passes the full padded area length here.
            return dataProvider.WriteSystemInfo(systemInfoId, buffer, size);
        }
    }
}

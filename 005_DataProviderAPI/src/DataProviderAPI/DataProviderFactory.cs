using DataProviderAPI.native;
using static DataProviderAPI.native.DPAPI_SystemInfo;
using System.Runtime.InteropServices;

namespace DataProviderAPI
{
    /// <summary>
    /// Entry point for callers, so the internal DataProvider type stays hidden behind
    /// IDataProvider.
    /// </summary>
    public class DataProviderFactory
    {
        public static IDataProvider CreateDataProvider()
        {
            // Each call builds a new DataProvider, which initializes the native library and opens
            // a session; dispose it to close them.
            return new DataProvider();
        }
    }

    /// <summary>
    /// External API for a data provider
    /// </summary>
    public interface IDataProvider : IDisposable
    {
        /// <summary>
        /// Begin acquisition stream
        /// </summary>
        /// <remarks>
        /// Ring buffer will be cleaned
        /// </remarks>
        /// <param name="pRingBuffer">Buffer used for streaming data</param>
        /// <param name="nRingBufferSize">Size of ring buffer</param>
        ///
        /// <returns> false if failed, true otherwise</returns>
        unsafe bool BeginStream(byte* pRingBuffer, uint nRingBufferSize);

        /// <summary>
        /// Check if specified slot will be reset in case of Fw programming
        /// </summary>
        /// <remarks>
        /// if file1 and file2 matches exactly (version, timestamp, files), then reset is not required
        /// </remarks>
        /// <returns> Is reset required </returns>
        bool CheckSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile);

        /// <summary>
        /// Check acquisition stream status
        /// </summary>
        /// <remarks>
        /// Return values are bit fields with the following meanings:
        /// APP_FLAG_FULL   = 0x0001: when set. Buffer is full
        /// APP_FLAG_OFLOW  = 0x0002: when set. Buffer overflow
        /// APP_FLAG_ERROR  = 0x0004: when set. Data dump aborted
        /// 
        /// As APP_FLAG are bit fields, several can be set at the same time
        /// </remarks>
        /// <returns> 
        /// Returns a negative value in case of error, see remarks section to decode status  </returns>
        int CheckStream();

        /// <summary>
        /// Create buffer to be used for streaming
        /// </summary>
        /// <remarks>
        /// Size should be greater or equal to SACQ_CHUNK_SIZE
        /// </remarks>
        /// <returns> NULL if failure, the buffer otherwise </returns>
        unsafe byte* CreateBuffer(uint size);

        /// <summary>
        /// Decrement encoder value
        /// </summary>
        ///
        /// <param name="coderId"> Id of coder to be updated (range is 0-15)</param>
        /// <param name="value"> Value to decrement</param>
        void DecrementCoderValues(uint coderId, uint value);

        /// <summary>
        /// End acquisition stream
        /// </summary>
        ///
        /// <returns> false if failed, true otherwise</returns>
        bool EndStream();

        /// <summary>
        /// Erase content of specified slot
        /// </summary>
        /// <returns> true if erasing succeeded, false otherwise </returns>
        bool EraseSlot(int groupIdx, int slotIdx);

        /// <summary>
        /// Free buffer allocated by DP_ACQ_CreateBuffer()
        /// </summary>
        ///
        /// <param name="buffer"> Buffer to be released</param>
        unsafe void FreeBuffer(byte* buffer);

        /// <summary>
        /// Get current encoder values
        /// </summary>
        ///
        /// <param name="pucBuffer"> Buffer to be filled with </param>
        /// <param name="nSize"> Size in bytes of destination buffer. Should be equal to coder's size</param>
        unsafe void GetCoderValues(byte* pucBuffer, uint nSize);

        /// <summary>
        /// Get current Fw installed in FPGA
        /// </summary>
        /// <remarks>
        /// If no Fw is installed, NULL field will be returned.
        /// If Fw has been manually programmed, 0x00 / 0x00 / "manual programming" should be returned.
        /// </remarks>
        ///
        /// <returns> Current Fw information or NULL if error</returns>
        IFwInfo GetCurrentFwInfo();

        /// <summary>
        /// Dump all flash slot
        /// </summary>
        /// <returns> Null if error, the dumped data in a byte array otherwise </returns>
        byte[]? GetFlashDump();

        /// <summary>
        /// Retrieve flash group count
        /// </summary>
        /// <remarks>
        /// Flash is organized in 2 or 3 flash group defined in FlashFwGroup_e
        /// </remarks>
        ///
        /// <returns> Number of available flash group </returns>
        int GetFlashFwGroupCount();

        /// <summary>
        /// Get Fw group name
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> Group name (HAL, APP, FLEX) </returns>
        string GetFlashFwGroupName(int groupIdx);

        /// <summary>
        /// Retrieve if specified flash group is bootable
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> true is slot can be select in bootloader, false otherwise</returns>
        bool IsFlashFwGroupBootable(int groupIdx);


        /// <summary>
        /// Retrieve flash group count
        /// </summary>
        /// <remarks>
        /// Flash is organized in 2 or 3 flash group defined in FlashFwGroup_e
        /// </remarks>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> Number of available slots </returns>
        int GetFlashFwSlotCount(int groupIdx);

        /// <summary>
        /// Get data dump from specified slots in flash
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        /// <param name="slotIdx"> Slot index</param>
        ///
        /// <returns> data array or null if error </returns>
        byte[]? GetFlashSlotDataDump(int groupIdx, int slotIdx);

        /// <summary>
        /// Get firmware info for specified slot
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        /// <param name="slotIdx"> Slot index</param>
        ///
        /// <returns> Fw information or null if error </returns>
        IFwInfo GetFwInfo(int groupIdx, int slotIdx);

        /// <summary>
        /// Get acquisition timer
        /// </summary>
        ///
        /// <returns> Timer value </returns>
        uint GetTimerAcquisition();

        /// <summary>
        /// Increment encoder value
        /// </summary>
        /// <param name="coderId"> Id of coder to be updated (range is 0-15)</param>
        /// <param name="value"> Value to increment</param>
        void IncrementCoderValues(uint coderId, uint value);

        /// <summary>
        /// Is acquisition paused
        /// </summary>
        ///
        /// <returns> true is acquisition is paused, false otherwise </returns>
        bool IsAcquisitionPaused();

        /// <summary>
        /// Program FPGA with FW stored in flash.
        /// </summary>
        /// <remarks>
        /// Current application will be restarted
        /// </remarks>
        ///
        /// <param name="nGroupIdx"> Group index</param>
        /// <param name="nSlotIdx"> Slot index</param>
        ///
        /// <returns> Does not return in case of success; false if failed </returns>
        bool ProgramFPGA(int nGroupIdx, int nSlotIdx);

        /// <summary>
        /// Recover device if in a weird state
        /// </summary>
        /// <remarks>
        /// This should never happen, But this function can be used to recover device if required
        /// </remarks>
        bool RecoverDevice();

        /// <summary>
        /// Reset encoder values
        /// </summary>
        /// <param name="coderFlag"> Flags corresponding encoder to be reset. Telling which encoder is impacted by which bit can be done with accessor functions defined in DPGen2Consts.h </param>
        void ResetCoderValues(uint coderFlag);

        /// <summary>
        /// Pause / Resume acquisition
        /// </summary>
        /// <param name="paused">Acquisition is paused if true, resumed if false</param>
        void SetAcquisitionPaused(bool paused);


        /// <summary>
        /// Set pause resume from coder enable
        /// <param name="enable">New bitstream enables bitfield</param>
        /// </summary>
        void SetAcquisitionPauseResumeFromCoderEnable(bool enable);

        /// <summary>
        /// Set encoder values
        /// </summary>
        /// <param name="pucBuffer"> Buffer with the new encoder values </param>
        /// <param name="nSize"> Size in bytes of destination buffer. Should be equal to coder's size (25bytes) </param>
        unsafe void SetCoderValues(byte* pucBuffer, uint nSize);

        /// <summary>
        /// Start acquisition
        /// </summary>
        /// 
        /// <returns> true if succeeded, false otherwise </returns>
        bool StartAcquisition();

        /// <summary>
        /// Start / Stop coder handling
        /// </summary>
        /// 
        /// <param name="enable">Start coder handling if true</param>
        void StartStopCoder(bool enable);

        /// <summary>
        /// Start / Stop timer for handling coder acquisition
        /// </summary>
        ///
        /// <param name="enable">Start timer if true</param>
        void StartStopTimer(bool enable);

        /// <summary>
        /// Stop acquisition
        /// </summary>
        /// 
        /// <returns> true if succeeded, false otherwise </returns>
        bool StopAcquisition();

        /// <summary>
        /// Send acquisition and TFM settings to host
        /// </summary>
        ///
        /// <returns> true if settings updated with success, false otherwise</returns>
        unsafe bool UpdateSettings(byte* pAcqData, uint nAcqSize, byte* pTFMData, uint nTFMSize);

        /// <summary>
        /// Update contents of specified slot in flash with new FW. Previous slot content will be erased. New content will be loaded
        /// </summary>
        /// <returns> true if update succeeded, false otherwise </returns>
        bool UpdateSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile);

        /// <summary>
        /// Get slot update duration
        /// </summary>
        ///
        /// <param name="groupIdx"> Flash group index </param>
        /// <param name="slotIdx"> Flash slot index </param>
        /// <param name="pcFwInfoFile"> Fw info file to be loaded from <param>
        /// <param name="pcFwBinFile"> Fw binary file to be loaded from <param>
        ///
        /// <returns> update duration </returns>
        int GetUpdateSlotDuration(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile);

        /// <summary>
        /// Update acquisition stream
        /// </summary>
        ///
        /// <param name="consumed"> How many data are consumed</param>
        ///
        /// <returns> How many data were added to ring buffer </returns>
        uint UpdateStream(uint consumed);

        /// <summary>
        /// Test if an information is available
        /// </summary>
        /// <param name="systemInfoId">System info id</param>
        /// <param name="available">Output value TRUE if info is available</param>
        /// <returns> true in case of success</returns>
        bool IsSystemInfoAvailable(SystemInfoId systemInfoId, ref bool available);

        /// <summary>
        /// Retrieves the size max of the information 
        /// </summary>
        /// <param name="systemInfoId">System info id</system>
        /// <param name="sizeMax">output value the maximum size of the information</param>
        /// <returns> true in case of success</returns>
        bool GetSystemInfoSizeMax(SystemInfoId systemInfoId, ref uint sizeMax);

        /// <summary>
        /// Reads the information
        /// </summary>
        /// <param name="systemInfoId">System info id</param>
        /// <param name="buffer">Already allocated buffer to store the information</param>
        /// <param name="sizeMax">max size of the buffer</param>
        /// <param name="size">real size of the information (<= sizeMax)</param>
        /// <returns> true in case of success</returns>
        unsafe bool ReadSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint sizeMax, ref uint size);

        /// <summary>
        /// Writes the information. The remote data provider must reboot in order the value is taken into account
        /// </summary>
        /// <param name="systemInfoId">System info id</system>
        /// <param name="buffer">buffer to store the information</param>
        /// <param name="size">size of the information</param>
        /// <returns> true in case of success</returns>
        unsafe bool WriteSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint size);

    }

    /// <summary>
    /// Basic information about FPGA firmwares
    /// </summary>
    public interface IFwInfo
    {
        /// <summary>
        /// Read-only view of one firmware slot, or of the firmware currently in the FPGA.
        /// </summary>
        bool BitstreamAvailable { get; }
        string CategoryName { get; }
        int GroupIdx { get; }
        string GroupName { get; }
        int SlotIdx { get; }
        string TimestampDecoded { get; }
        int TimestampRaw { get; }
        int Version { get; }
        int VersionRaw { get; }

        string ToString();
    }

    /// <summary>
    /// DataProvider C# interface
    /// </summary>
    /// 
    /// <strong>**It should connects native DataProviderAPI.dll from C++</strong>
    internal class DataProvider : IDataProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// Will call initialization step from DataProviderAPI.dll native code
        /// </remarks>
        public DataProvider()
        {
            // A missing variable becomes an empty string, which fails the Directory.Exists check
            // below and leads to the same exception.
            string directory = Environment.GetEnvironmentVariable("GEK_HAL_HOME")??String.Empty;

            // The HAL home folder must exist before native initialization, because its path is
            // passed to DP_Initialize.
            if (!Directory.Exists(directory))
            {
                throw new Exception("Environment variable GEK_HAL_HOME not defined; Failed to initialized DataProviderAPI");
            }

            // Initialize must come before OpenSession. If this constructor throws, the object is
            // never returned, so Dispose is not called for a partial setup.
            if (!DPAPI.DP_Initialize(directory, false, null))
            {
                throw new Exception("Failed to initialize DataProviderAPI");
            }

            // A failure here terminates the library again, because the exception escapes the
            // constructor before Dispose can run.
            if (!DPAPI.DP_OpenSession())
            {
                DPAPI.DP_Terminate();
                throw new Exception("Failed to open session DataProviderAPI");
            }

        }

        /// <summary>
        /// Destructor
        /// </summary>
        /// <remarks>
        /// Will call native DataProviderAPI.DP_Terminate
        /// </remarks>
        public void Dispose()
        {
            // Teardown runs in the reverse order of the constructor: close the session, then
            // terminate the library.
            DPAPI.DP_CloseSession();
            DPAPI.DP_Terminate();
        }


        /// <summary>
        /// Program FPGA with FW stored in flash.
        /// </summary>
        /// <remarks>
        /// Current application will be restarted
        /// </remarks>
        ///
        /// <param name="nGroupIdx"> Group index</param>
        /// <param name="nSlotIdx"> Slot index</param>
        ///
        /// <returns> Does not return in case of success; false if failed </returns>
        public bool ProgramFPGA(int nGroupIdx, int nSlotIdx)
        {
            // On success the call does not return, because the current application restarts. Any
            // code after a call to this method only runs when it fails.
            return (DPAPI.DP_ProgramFPGA(nGroupIdx, nSlotIdx));
        }


        /// <summary>
        /// Recover device if in a weird state
        /// </summary>
        /// <remarks>
        /// This should never happen, But this function can be used to recover device if required
        /// </remarks>
        public bool RecoverDevice()
        {
            return (DPAPI.DP_RecoverDevice());
        }


        /// <summary>
        /// Get current Fw installed in FPGA
        /// </summary>
        /// <remarks>
        /// If no Fw is installed, NULL field will be returned.
        /// If Fw has been manually programmed, 0x00 / 0x00 / "manual programming" should be returned.
        /// </remarks>
        ///
        /// <returns> Current Fw information or NULL if error</returns>
        public IFwInfo? GetCurrentFwInfo()
        {
            // Filled in by the native call; group and slot indexes come from the native struct
            // itself.
            DPFw_Info info = new DPFw_Info();
            if (!DPAPI_Flash.DP_GetCurrentFwInfo(ref info))
            {
                return null;
            }
            // The group name is looked up separately, because the native info carries only the
            // group index.
            string groupName = GetFlashFwGroupName(info.groupIdx);
            return new FwInfo(info, groupName);
        }


        /// <summary>
        /// Retrieve flash group count
        /// </summary>
        /// <remarks>
        /// Flash is organized in 2 or 3 flash group defined in FlashFwGroup_e
        /// </remarks>
        ///
        /// <returns> Number of available flash group </returns>
        public int GetFlashFwGroupCount()
        {
            return DPAPI_Flash.DP_GetFlashFwGroupCount();
        }


        /// <summary>
        /// Get Fw group name
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> Group name (HAL, APP, FLEX) </returns>
        public string GetFlashFwGroupName(int groupIdx)
        {
            // The string is owned by the native side. It is copied into a managed ANSI string here
            // and never freed from managed code.
            IntPtr ptr = DPAPI_Flash.DP_GetFlashFwGroupName(groupIdx);
            // PtrToStringAnsi returns null for a zero pointer, so an unknown group index can yield
            // null despite the non-nullable signature.
            return Marshal.PtrToStringAnsi(ptr);
        }


        /// <summary>
        /// Retrieve if specified flash group is bootable
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> true is slot can be select in bootloader, false otherwise</returns>
        public bool IsFlashFwGroupBootable(int groupIdx)
        {
            return DPAPI_Flash.DP_IsFlashFwGroupBootable(groupIdx);
        }

        /// <summary>
        /// Retrieve flash group count
        /// </summary>
        /// <remarks>
        /// Flash is organized in 2 or 3 flash group defined in FlashFwGroup_e
        /// </remarks>
        ///
        /// <param name="groupIdx"> Group index</param>
        ///
        /// <returns> Number of available slots </returns>
        public int GetFlashFwSlotCount(int groupIdx)
        {
            return DPAPI_Flash.DP_GetFlashFwSlotCount(groupIdx);
        }

        /// <summary>
        /// Get firmware info for specified slot
        /// </summary>
        ///
        /// <param name="groupIdx"> Group index</param>
        /// <param name="slotIdx"> Slot index</param>
        ///
        /// <returns> Fw information or null if error </returns>
        public IFwInfo? GetFwInfo(int groupIdx, int slotIdx)
        {
            DPFw_Info info = new DPFw_Info();
            if (!DPAPI_Flash.DP_GetFwInfo(groupIdx, slotIdx, ref info))
            {
                return null;
            }
            string groupName = GetFlashFwGroupName(groupIdx);
            return new FwInfo(info, groupName);
        }


        /// <summary>
        /// Check if specified slot will be reset in case of Fw programming
        /// </summary>
        /// <remarks>
        /// if file1 and file2 matches exactly (version, timestamp, files), then reset is not required
        /// </remarks>
        /// <returns> Is reset required </returns>
        public bool CheckSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            bool resetMandatory = false;
            // The flag is passed by ref and only meaningful when the call succeeds. A failure
            // throws, so that false always means no reset is needed.
            if (!DPAPI_Flash.DP_CheckSlot(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile, ref resetMandatory))
            {
              throw new Exception("Failed to check slot");
            }
            return resetMandatory;
        }


        /// <summary>
        /// Update contents of specified slot in flash with new FW. Previous slot content will be erased. New content will be loaded
        /// </summary>
        /// <returns> true if update succeeded, false otherwise </returns>
        public bool UpdateSlot(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            // The trailing true is a fixed native option that this wrapper does not expose to
            // callers.
            return (DPAPI_Flash.DP_UpdateSlot(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile, true));
        }

        /// <summary>
        /// Get slot update duration
        /// </summary>
        ///
        /// <param name="groupIdx"> Flash group index </param>
        /// <param name="slotIdx"> Flash slot index </param>
        /// <param name="pcFwInfoFile"> Fw info file to be loaded from <param>
        /// <param name="pcFwBinFile"> Fw binary file to be loaded from <param>
        ///
        /// <returns> update duration </returns>
        public int GetUpdateSlotDuration(int groupIdx, int slotIdx, string pcFwInfoFile, string pcFwBinFile)
        {
            int duration = 0;
            // Uses the same fixed true option as UpdateSlot, so the estimate applies to the update
            // that UpdateSlot performs.
            if (!DPAPI_Flash.DP_GetUpdateSlotDuration(groupIdx, slotIdx, pcFwInfoFile, pcFwBinFile, true, ref duration))
            {
              throw new Exception("Failed to get update slot duration");
            }
            return duration;
        }

        /// <summary>
        /// Erase content of specified slot
        /// </summary>
        /// <returns> true if erasing succeeded, false otherwise </returns>
        public bool EraseSlot(int groupIdx, int slotIdx)
        {
            return (DPAPI_Flash.DP_EraseSlot(groupIdx, slotIdx));
        }


        /// <summary>
        /// Dump all flash slot
        /// </summary>
        /// <returns> Null if error, the dumped data in a byte array otherwise </returns>
        public unsafe byte[]? GetFlashDump()
        {
            // The whole flash is dumped into one managed array of this native-reported size, so
            // the buffer must be at least that large.
            int nDumpSize = DPAPI_Flash.DP_GetDumpFlashSize();
            byte[] dumpedData = new byte[nDumpSize];
            bool ret;
            fixed (byte* destinationPointer = dumpedData)
            {
                // The array is pinned only during the native copy, so the GC cannot move it while
                // native code writes into it.
                ret = DPAPI_Flash.DP_DumpFlash(destinationPointer, nDumpSize);
            }

            //
            // Test results
            //
            if (ret)
            {
                return dumpedData;
            }
            return null;
        }


      /// <summary>
      /// Get data dump from specified slots in flash
      /// </summary>
      ///
      /// <param name="groupIdx"> Group index</param>
      /// <param name="slotIdx"> Slot index</param>
      ///
      /// <returns> data array or null if error </returns>
      public unsafe byte[]? GetFlashSlotDataDump(int groupIdx, int slotIdx)
        {
            // The buffer is sized to the largest slot in the group, not to this slot's content.
            // The returned array keeps that full length.
            int nDumpSize = DPAPI_Flash.DP_GetDataSlotSizeMax(groupIdx);
            byte[] dumpedData = new byte[nDumpSize];
            bool ret;
            fixed (byte* destinationPointer = dumpedData)
            {
                ret = DPAPI_Flash.DP_DumpSlot(groupIdx, slotIdx, destinationPointer, nDumpSize);
            }

            //
            // Test results
            //
            if (ret)
            {
                return dumpedData;
            }

            return null;
        }

        /// <summary>
        /// Create buffer to be used for streaming
        /// </summary>
        /// <remarks>
        /// Size should be greater or equal to SACQ_CHUNK_SIZE
        /// </remarks>
        /// <returns> NULL if failure, the buffer otherwise </returns>
        public unsafe byte* CreateBuffer(UInt32 size)
        {
            // The returned memory is native-owned. It must be released with FreeBuffer, not
            // through any managed allocator.
            return DPAPI_Acquisition.DP_ACQ_CreateBuffer(size);
        }



        /// <summary>
        /// Free buffer allocated by DP_ACQ_CreateBuffer()
        /// </summary>
        ///
        /// <param name="buffer"> Buffer to be released</param>
        public unsafe void FreeBuffer(byte* buffer)
        {
            DPAPI_Acquisition.DP_ACQ_FreeBuffer(buffer);
        }


        /// <summary>
        /// Start acquisition
        /// </summary>
        /// 
        /// <returns> true if succeeded, false otherwise </returns>
        public bool StartAcquisition()
        {
            return DPAPI_Acquisition.DP_ACQ_StartAcquisition();
        }


        /// <summary>
        /// Stop acquisition
        /// </summary>
        /// 
        /// <returns> true if succeeded, false otherwise </returns>
        public bool StopAcquisition()
        {
            return DPAPI_Acquisition.DP_ACQ_StopAcquisition();
        }



        /// <summary>
        /// Send acquisition and TFM settings to host
        /// </summary>
        ///
        /// <returns> true if settings updated with success, false otherwise</returns>
        public unsafe bool UpdateSettings(byte* pAcqData, uint nAcqSize, byte* pTFMData, uint nTFMSize)
        {
            return (DPAPI_Acquisition.DP_ACQ_UpdateSettings(pAcqData, nAcqSize, pTFMData, nTFMSize));
        }



        /// <summary>
        /// Begin acquisition stream
        /// </summary>
        /// <remarks>
        /// Ring buffer will be cleaned
        /// </remarks>
        /// <param name="pRingBuffer">Buffer used for streaming data</param>
        /// <param name="nRingBufferSize">Size of ring buffer</param>
        ///
        /// <returns> false if failed, true otherwise</returns>
        public unsafe bool BeginStream(byte* pRingBuffer, uint nRingBufferSize)
        {
            // The ring buffer must stay valid until EndStream, because the native side keeps
            // writing into it across UpdateStream calls.
            return DPAPI_Acquisition.DP_ACQ_BeginStream(pRingBuffer, nRingBufferSize);
        }


        /// <summary>
        /// End acquisition stream
        /// </summary>
        ///
        /// <returns> false if failed, true otherwise</returns>
        public bool EndStream()
        {
            return DPAPI_Acquisition.DP_ACQ_EndStream();
        }



        /// <summary>
        /// Update acquisition stream
        /// </summary>
        ///
        /// <param name="consumed"> How many data are consumed</param>
        ///
        /// <returns> How many data were added to ring buffer </returns>
        public uint UpdateStream(uint consumed)
        {
            // consumed reports how much the caller has read out of the ring buffer, so the native
            // side can reuse that space before adding new data.
            return DPAPI_Acquisition.DP_ACQ_UpdateStream(consumed);
        }


        /// <summary>
        /// Check acquisition stream status
        /// </summary>
        /// <remarks>
        /// Return values are bit fields with the following meanings:
        /// APP_FLAG_FULL   = 0x0001: when set. Buffer is full
        /// APP_FLAG_OFLOW  = 0x0002: when set. Buffer overflow
        /// APP_FLAG_ERROR  = 0x0004: when set. Data dump aborted
        /// 
        /// As APP_FLAG are bit fields, several can be set at the same time
        /// </remarks>
        /// <returns> 
        /// Returns a negative value in case of error, see remarks section to decode status  </returns>
        public int CheckStream()
        {
            // Test for a negative value before reading the APP_FLAG bits, because negative values
            // signal an error rather than flags.
            return DPAPI_Acquisition.DP_ACQ_CheckStream();
        }


        /// <summary>
        /// Get acquisition timer
        /// </summary>
        ///
        /// <returns> Timer value </returns>
        public uint GetTimerAcquisition()
        {
            return DPAPI_Acquisition.DP_ACQ_GetTimerAcquisition();
        }



        /// <summary>
        /// Get current encoder values
        /// </summary>
        ///
        /// <param name="pucBuffer"> Buffer to be filled with </param>
        /// <param name="nSize"> Size in bytes of destination buffer. Should be equal to coder's size</param>
        public unsafe void GetCoderValues(byte* pucBuffer, uint nSize)
        {
            DPAPI_Acquisition.DP_ACQ_GetCoderValues(pucBuffer, nSize);
        }


        /// <summary>
        /// Set encoder values
        /// </summary>
        /// <param name="pucBuffer"> Buffer with the new encoder values </param>
        /// <param name="nSize"> Size in bytes of destination buffer. Should be equal to coder's size (25bytes) </param>
        public unsafe void SetCoderValues(byte* pucBuffer, uint nSize)
        {
            DPAPI_Acquisition.DP_ACQ_SetCoderValues(pucBuffer, nSize);
        }


        /// <summary>
        /// Reset encoder values
        /// </summary>
        /// <param name="coderFlag"> Flags corresponding encoder to be reset. Telling which encoder is impacted by which bit can be done with accessor functions defined in DPGen2Consts.h </param>
        public void ResetCoderValues(UInt32 coderFlag)
        {
            DPAPI_Acquisition.DP_ACQ_ResetCoderValues(coderFlag);
        }



        /// <summary>
        /// Increment encoder value
        /// </summary>
        /// <param name="coderId"> Id of coder to be updated (range is 0-15)</param>
        /// <param name="value"> Value to increment</param>
        public void IncrementCoderValues(UInt32 coderId, UInt32 value)
        {
            DPAPI_Acquisition.DP_ACQ_IncrementCoderValues(coderId, value);
        }


        /// <summary>
        /// Decrement encoder value
        /// </summary>
        ///
        /// <param name="coderId"> Id of coder to be updated (range is 0-15)</param>
        /// <param name="value"> Value to decrement</param>
        public void DecrementCoderValues(UInt32 coderId, UInt32 value)
        {
            DPAPI_Acquisition.DP_ACQ_DecrementCoderValues(coderId, value);
        }



        /// <summary>
        /// Is acquisition paused
        /// </summary>
        ///
        /// <returns> true is acquisition is paused, false otherwise </returns>
        public bool IsAcquisitionPaused()
        {
            return DPAPI_Acquisition.DP_ACQ_IsAcquisitionPaused();
        }


        /// <summary>
        /// Pause / Resume acquisition
        /// </summary>
        /// <param name="paused">Acquisition is paused if true, resumed if false</param>
        public void SetAcquisitionPaused(bool paused)
        {
            DPAPI_Acquisition.DP_ACQ_SetAcquisitionPaused(paused);

        }


        /// <summary>
        /// Set pause resume from coder enable
        /// <param name="enable">New bitstream enables bitfield</param>
        /// </summary>
        public void SetAcquisitionPauseResumeFromCoderEnable(bool enable)
        {
            DPAPI_Acquisition.DP_ACQ_SetAcquisitionPauseResumeFromCoderEnable(enable);
        }


        /// <summary>
        /// Start / Stop coder handling 
        /// </summary>
        /// 
        /// <param name="enable">Start coder handling if true</param>
        public void StartStopCoder(bool enable)
        {
            DPAPI_Acquisition.DP_ACQ_StartStopCoder(enable);
        }


        /// <summary>
        /// Start / Stop timer for handling coder acquisition
        /// </summary>
        ///
        /// <param name="enable">Start timer if true</param>
        public void StartStopTimer(bool enable)
        {
            DPAPI_Acquisition.DP_ACQ_StartStopTimer(enable);
        }

        /// <summary>
        /// Test if an information is available
        /// </summary>
        /// <param name="systemInfoId">System info id</param>
        /// <param name="available">Output value TRUE if info is available</param>
        /// <returns> true in case of success</returns>
        public bool IsSystemInfoAvailable(SystemInfoId systemInfoId, ref bool available)
        {
            return DPAPI_SystemInfo.DP_IsSystemInfoAvailable(systemInfoId, ref available);
        }

        /// <summary>
        /// Retrieves the size max of the information 
        /// </summary>
        /// <param name="systemInfoId">System info id</param>
        /// <param name="sizeMax">output value the maximum size of the information</param>
        /// <returns> true in case of success</returns>
        public bool GetSystemInfoSizeMax(SystemInfoId systemInfoId, ref UInt32 sizeMax)
        {
            return DPAPI_SystemInfo.DP_GetSystemInfoSizeMax(systemInfoId, ref sizeMax);
        }

        /// <summary>
        /// Reads the information
        /// </summary>
        /// <param name="systemInfoId">System info id</param>
        /// <param name="buffer">Already allocated buffer to store the information</param>
        /// <param name="sizeMax">max size of the buffer</param>
        /// <param name="size">real size of the information (<= sizeMax)</param>
        /// <returns> true in case of success</returns>
        public unsafe bool ReadSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint sizeMax, ref uint size)
        {
            // the call also check that size is smaller than size max
            return DPAPI_SystemInfo.DP_ReadSystemInfo(systemInfoId, buffer, sizeMax, ref size);
        }

        /// <summary>
        /// Writes the information. The remote data provider must reboot in order the value is taken into account
        /// </summary>
        /// <param name="systemInfoId">System info id</system>
        /// <param name="buffer">buffer to store the information</param>
        /// <param name="size">size of the information</param>
        /// <returns> true in case of success</returns>
        public unsafe bool WriteSystemInfo(SystemInfoId systemInfoId, byte* buffer, uint size)
        {
            
            // As the summary states, the new value only takes effect after the remote data
            // provider reboots.
            return DPAPI_SystemInfo.DP_WriteSystemInfo(systemInfoId, buffer, size);
        }
    }

   

    /// <summary>
    /// Implementation of IFwInfo
    /// </summary>
   internal class FwInfo : IFwInfo
   {
        // Fields
        private DPFw_Info info;
        /// <summary>
        /// Kept beside the raw info, because the native struct holds only the group index.
        /// </summary>
        private string groupName;

        /// <summary>
        /// Get bitstream availability
        /// </summary>
        /// <remarks>
        /// Bitstream is not available in factory default image.
        /// </remarks>
        public bool BitstreamAvailable
        {
            get { return info.bitstreamAvailable; }
        }

        /// <summary>
        /// Get group index
        /// </summary>
        public int GroupIdx
        {
            get { return info.groupIdx; }
        }

        /// <summary>
        /// Get group name
        /// </summary>
        public String GroupName
        {
            get { return groupName; }
        }

        /// <summary>
        /// Get slot index
        /// </summary>
        public int SlotIdx
        {
            get { return info.slotIdx; }
        }

        /// <summary>
        /// Get date from
        /// </summary>
        /// <remarks>
        /// Decoded timestamp
        /// </remarks>
        public string TimestampDecoded
        {
            get { return info.timestampDecoded; }
        }

        /// <summary>
        /// Get raw timestamp value.  
        /// </summary>
        /// <remarks>
        /// Time stamp is always 0 for bootloader.
        /// </remarks>
        public int TimestampRaw
        {
            get { return info.timestampRaw; }
        }

        /// <summary>
        /// Get Fw version
        /// </summary>
        public int Version
        {
            get { return info.version; }
        }

        /// <summary>
        /// Get version number in raw form
        /// </summary>
        public int VersionRaw
        {
            get { return info.versionRaw; }
        }


        /// <summary>
        /// Passed straight through from the native info; ToString uses it as the first part of its
        /// text.
        /// </summary>
        public string CategoryName
        {
            get { return info.categoryName; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        ///
        /// <param name="info"> Raw information </param>
        /// <param name="groupName"> Group name</param>
        public FwInfo(DPFw_Info info, string groupName)
        {
            this.info = info;
            this.groupName = groupName;
        }

        /// <summary>
        /// Overide toString to display FwInfo object
        /// </summary>
        /// <returns> Description of object, should be else displayed as class namespace</returns>
        public override string ToString()
        {
            // The raw timestamp is shown as eight uppercase hex digits with a 0x prefix, for
            // example 0x0000002A for 42.
            string s = info.categoryName + " - " + String.Format("0x{0:X8}", info.timestampRaw);

            return s;
        }
   } // end of class FwInfo
}

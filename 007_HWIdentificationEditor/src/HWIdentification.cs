/*
 * Wraps a native hardware identification library through P/Invoke and converts between its
 * fixed-layout records and the editor's managed Product and configuration objects. A
 * HWIdentification instance initializes the library and clears its cache when constructed, and
 * terminates it in Dispose, so every other call belongs between those two. A product read clears
 * the cache, creates a data handle, reads the device, copies the record into a _Product, checks
 * validity and deletes the handle. It then matches the stored type codes against the configuration
 * tree that GetAllProductAvailable builds. Writing and CSV export run the other way, packing the
 * selected cards and accessories into the front of the fixed arrays before passing the record to
 * the library. Each native handle is created and deleted inside one method; the class keeps no
 * fields.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace HWIdentificationEditor {
    /// <summary>
    /// One identity record, laid out with Pack = 1 so no padding is inserted. It holds a 4-byte
    /// type code, a 3-byte revision text, a 4-byte revision number, a 16-byte serial text and a
    /// 4-byte serial number. With the struct's default ANSI character set that is 31 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct _Item
    {
        /// <summary>
        /// Type code that GetProduct compares against the Value of a configured product, card or
        /// accessory to find which configuration entry this record belongs to.
        /// </summary>
        public uint nType;
        /// <summary>
        /// ByValTStr with SizeConst 3 leaves room for two characters plus the terminating null, so
        /// longer text is cut to fit when the record is marshaled to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string tcRevision;
        /// <summary>
        /// Numeric revision, used for the product, accessories and cards that are not free-format;
        /// GetProduct resolves it through GetCfgRevision.
        /// </summary>
        public int nRevision;
        /// <summary>
        /// Sixteen bytes inline, so at most fifteen characters plus the terminator; it carries a
        /// free-format card's serial text and the product's serial as text.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string tcSN;
        /// <summary>
        /// Numeric serial, read back into Card.SN, Accessory.SN or Product.SN for entries that are
        /// not free-format.
        /// </summary>
        public int nSN;
    }

    /// <summary>
    /// The full record passed by ref to HWId_GetProduct, HWId_SetProduct and
    /// HWId_ExportProductToCSV, packed without padding. Only the first nCardCount slots of cards
    /// and the first nAccessoryCount slots of accessories are read by GetProduct; the writers fill
    /// exactly that many from the front.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct _Product
    {
        public _Item item;
        public _DateTime production;
        public _DateTime calibration;
        /// <summary>
        /// Counts of used leading slots in cards and accessories, not the array lengths, which are
        /// fixed at 64 and 16.
        /// </summary>
        public byte nCardCount;
        public byte nAccessoryCount;
        /// <summary>
        /// Stored inline as 64 consecutive _Item records, 64 × 31 = 1984 bytes of the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64, ArraySubType = UnmanagedType.Struct)]
        public _Item[] cards;
        /// <summary>
        /// Stored inline as 16 consecutive _Item records, 16 × 31 = 496 bytes of the layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.Struct)]
        public _Item[] accessories;
        /// <summary>
        /// default(_Product) leaves both arrays null. This allocates them at exactly the SizeConst
        /// lengths, 64 and 16, so that the by-ref native calls and the index writes in SetProduct
        /// and ExportProductToCSV have every slot available. Each record method here starts from
        /// this instead of new _Product().
        /// </summary>
        public static _Product newInstance()
        {
            _Product product = new _Product();
            product.cards = new _Item[64];
            for (int i = 0; i < product.cards.Length; ++i)
            {
                product.cards[i] = new _Item();
            }
            product.accessories = new _Item[16];
            for (int i = 0; i < product.accessories.Length; ++i)
            {
                product.accessories[i] = new _Item();
            }
            return product;
        }
    }

    /// <summary>
    /// Same field order as the Win32 SYSTEMTIME structure: eight ushort fields, 16 bytes. Filled by
    /// copy when writing and turned back into a DateTime by create when reading.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    struct _DateTime
    {
        public ushort wYear;
        public ushort wMonth;
        /// <summary>
        /// Holds DayOfWeek cast to a number, 0 for Sunday through 6 for Saturday; create ignores it
        /// on the way back.
        /// </summary>
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }

    /// <summary>
    /// Holds the library's initialized state for the object's lifetime: construct once, call the
    /// methods, then Dispose to terminate. No native handle outlives the method that created it.
    /// </summary>
    class HWIdentification : IDisposable
    {
        /// <summary>
        /// All imports use cdecl and ANSI strings. A bool return uses default marshaling as a
        /// 4-byte Win32 BOOL. The wrappers below either throw on false or return it to their
        /// caller, except HWId_IsHWIdDataValid, whose result is kept as a validity flag.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Initialize", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Initialize();

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Terminate", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void HWId_Terminate();

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_ClearCache", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_ClearCache();

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_EraseAll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_EraseAll();

        /// <summary>
        /// The return value reports whether the call worked, and the answer itself comes back
        /// through the out parameter, marshaled as a 4-byte BOOL.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_IsFreeRWDataAvailable", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_IsFreeRWDataAvailable([MarshalAs(UnmanagedType.Bool)]out bool available);

        /// <summary>
        /// Moves nSize bytes at nOffset from the buffer at pucData; the managed wrapper pins a byte
        /// array and passes its length as the size.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_WriteData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private unsafe static extern bool HWId_WriteData(uint nOffset, uint nSize, byte* pucData);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_ReadData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private unsafe static extern bool HWId_ReadData(uint nOffset, uint nSize, byte* pucData);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_DumpHWIdRawData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_DumpHWIdRawData(string dumpRawFile);

        /// <summary>
        /// Returns a native data handle that the caller owns and must release with
        /// HWId_DeleteHwIdData on every path.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_CreateHWIdData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern System.IntPtr HWId_CreateHWIdData();

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_DeleteHwIdData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void HWId_DeleteHwIdData(System.IntPtr ptrHWIdData);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_ReadHWIdData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_ReadHWIdData(System.IntPtr ptrHWIdData);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_IsHWIdDataValid", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_IsHWIdDataValid(System.IntPtr ptrHWIdData);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_WriteHWIdData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_WriteHWIdData(System.IntPtr ptrHWIdData);

        /// <summary>
        /// Fills the caller's _Product in place, so the caller passes one from newInstance with
        /// both arrays allocated.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_GetProduct", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_GetProduct(System.IntPtr ptrHWIdData, ref _Product product);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_SetProduct", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_SetProduct(System.IntPtr ptrHWIdData, ref _Product product);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_ExportProductToCSV", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_ExportProductToCSV(System.IntPtr ptrHWIdCfgData, ref _Product product, string pcFilename);

        /// <summary>
        /// Returns a configuration handle released with HWId_DeleteHwIdCfgData; the wrappers treat
        /// IntPtr.Zero as meaning no configuration is available.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_CreateHWIdCfgData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern System.IntPtr HWId_CreateHWIdCfgData();

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_DeleteHwIdCfgData", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern void HWId_DeleteHwIdCfgData(System.IntPtr ptrHWIdCfgData);

        /// <summary>
        /// The Cfg_ getters follow one pattern: a count call, then per-index getters for 0 to count
        /// − 1, nested product → card or accessory → revision.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCount(System.IntPtr ptrHWIdCfgData, ref Int32 productCount);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, ref UInt32 value);

        /// <summary>
        /// Text getters write into the StringBuilder's buffer, with the last argument giving the
        /// size the native side may use.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductName", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductName(System.IntPtr ptrHWIdCfgData, Int32 productIdx, StringBuilder name, Int32 nameSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, StringBuilder description, Int32 descriptionSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductRevisionCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductRevisionCount(System.IntPtr ptrHWIdCfgData, Int32 productIdx, ref Int32 productRevisionCount);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductRevisionValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductRevisionValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productRevisionIdx, ref byte value);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductRevisionDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductRevisionDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productRevisionIdx, StringBuilder description, Int32 descriptionSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductRevisionEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductRevisionEnabled(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productRevisionIdx, ref bool enabled);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardCount(System.IntPtr ptrHWIdCfgData, Int32 productIdx, ref Int32 productCardCount);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, ref UInt32 value);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardName", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardName(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, StringBuilder name, Int32 nameSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, StringBuilder description, Int32 descriptionSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_IsProductCardVisible", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_IsProductCardVisible(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, ref bool visible);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_IsProductCardReadOnly", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_IsProductCardReadOnly(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, ref bool readOnly);

        /// <summary>
        /// Along with the count, this reports whether the card is free-format; in that case
        /// GetAllProductAvailable reads no revision list for it.
        /// </summary>
        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardRevisionCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardRevisionCount(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, ref Int32 productCardRevisionCount, ref bool freeFormat);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardRevisionValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardRevisionValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, Int32 productRevisionIdx, ref byte value);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardRevisionEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardRevisionEnabled(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, Int32 productRevisionIdx, ref bool enabled);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductCardRevisionDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductCardRevisionDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productCardIdx, Int32 productRevisionIdx, StringBuilder description, Int32 descriptionSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryCount(System.IntPtr ptrHWIdCfgData, Int32 productIdx, ref Int32 productAccessoryCount);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, ref UInt32 value);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryName", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryName(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, StringBuilder name, Int32 nameSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, StringBuilder description, Int32 descriptionSizeMax);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_IsProductAccessoryVisible", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_IsProductAccessoryVisible(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, ref bool visible);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_IsProductAccessoryReadOnly", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_IsProductAccessoryReadOnly(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, ref bool readOnly);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryRevisionCount", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryRevisionCount(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, ref Int32 productAccessoryRevisionCount);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryRevisionValue", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryRevisionValue(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, Int32 productRevisionIdx, ref byte value);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryRevisionEnabled", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryRevisionEnabled(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, Int32 productRevisionIdx, ref bool enabled);

        [DllImportAttribute("HWIdentification.dll", EntryPoint = "HWId_Cfg_GetProductAccessoryRevisionDescription", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern bool HWId_Cfg_GetProductAccessoryRevisionDescription(System.IntPtr ptrHWIdCfgData, Int32 productIdx, Int32 productAccessoryIdx, Int32 productRevisionIdx, StringBuilder description, Int32 descriptionSizeMax);


        /// <summary>
        /// Initialization must succeed before the cache is cleared; either failure throws so no
        /// half-initialized object is returned, and a failed clear terminates the library first.
        /// </summary>
        public HWIdentification()
        {
            if(!HWIdentification.HWId_Initialize())
                throw new Exception("Can not initialize system !");
            if (!HWIdentification.HWId_ClearCache())
            {
                // The library is terminated here because a constructor that throws hands back no
                // object, so the caller could never reach Dispose.
                HWId_Terminate();
                throw new Exception("Can not clear cache !");
            }
        }

        /// <summary>
        /// Tells a failed call apart from a negative answer: the call failing throws, otherwise the
        /// out flag is returned. Unlike ReadData, no cache clear runs first.
        /// </summary>
        public bool IsFreeRWDataAvailable()
        {
            bool available = false;
            if (!HWId_IsFreeRWDataAvailable(out available))
                throw new Exception("HWId_IsFreeRWDataAvailable failed !");
            else
                return available;
        }

        /// <summary>
        /// Pairs with the HWId_Initialize in the constructor; the other methods are meant to be
        /// called only before this.
        /// </summary>
        public void Dispose()
        {
            HWId_Terminate();
        }

        /// <summary>
        /// Pins the caller's array so the native side gets a stable pointer for the call, and
        /// writes the whole array. To write 8 bytes at offset 16, pass an 8-byte array and 16. The
        /// native result is returned rather than thrown. An empty array pins to a null pointer with
        /// size 0, and a null array throws NullReferenceException at data.Length.
        /// </summary>
        public unsafe bool WriteData(uint offset, byte[] data)
        {
            fixed (byte* bp = data)
            {
                return HWId_WriteData(offset, (uint)data.Length, bp);
            }
        }

        /// <summary>
        /// Clears the library cache first and throws if that fails. It then fills the caller's
        /// array in place, so the array's length sets how many bytes are read from offset.
        /// </summary>
        public unsafe bool ReadData(uint offset, byte[] data)
        {
            if(!HWId_ClearCache())
                throw new Exception("Can not clear cache !");
            fixed (byte* bp = data)
            {
                return HWId_ReadData(offset, (uint)data.Length, bp);
            }
        }

        /// <summary>
        /// Passes the native result through without throwing and without clearing the cache.
        /// </summary>
        public bool EraseAllData()
        {
            return HWIdentification.HWId_EraseAll();
        }

        /// <summary>
        /// Splits a DateTime into the record's fields; a time of 13:05:09.250 gives wHour 13,
        /// wMinute 5, wSecond 9 and wMilliseconds 250. Every DateTime component, years up to 9999
        /// included, fits in a ushort.
        /// </summary>
        private void copy(DateTime src, ref _DateTime dst)
        {
            dst.wDay = (ushort)src.Day;
            dst.wDayOfWeek = (ushort)src.DayOfWeek;
            dst.wHour = (ushort)src.Hour;
            dst.wMilliseconds = (ushort)src.Millisecond;
            dst.wMinute = (ushort)src.Minute;
            dst.wMonth = (ushort)src.Month;
            dst.wSecond = (ushort)src.Second;
            dst.wYear = (ushort)src.Year;
        }

        /// <summary>
        /// Rebuilds a DateTime from the record, ignoring wDayOfWeek. DateTime's constructor throws
        /// for out-of-range fields, such as month 0 or 13 or day 0. Such a record becomes new
        /// DateTime(0), which is DateTime.MinValue, so one bad date does not fail the whole product
        /// read.
        /// </summary>
        private DateTime create(_DateTime src)
        {
            try
            {
                return new DateTime(src.wYear, src.wMonth, src.wDay, src.wHour, src.wMinute, src.wSecond, src.wMilliseconds);
            }
            catch (Exception)
            {
                return new DateTime(0);
            }
        }

        public Product GetProduct(CfgProducts cfgProducts)
        {
            // The cache is cleared before the read, as in ReadData. A failure here throws before
            // any handle exists, so nothing needs deleting.
            if (!HWId_ClearCache())
                throw new Exception("Can not clear cache !");
            // From here on every exit deletes this handle before it throws or goes on.
            System.IntPtr ptrHWIdData = HWId_CreateHWIdData();
            // Comes from newInstance so that HWId_GetProduct has both full-length arrays to fill
            // by ref.
            _Product item = _Product.newInstance();
            if (!HWIdentification.HWId_ReadHWIdData(ptrHWIdData))
            {
                HWId_DeleteHwIdData(ptrHWIdData);
                throw new Exception("Can not read HW Id Data !");
            }
            if (!HWId_GetProduct(ptrHWIdData, ref item))
            {
                HWId_DeleteHwIdData(ptrHWIdData);
                throw new Exception("Can not read product !");
            }
            // Validity is checked while the handle is still alive and kept in Valid; an invalid
            // record is still mapped and returned rather than thrown.
            bool valid = HWIdentification.HWId_IsHWIdDataValid(ptrHWIdData);
            // The handle is released here, and everything after works only on the managed copy
            // held in item.
            HWId_DeleteHwIdData(ptrHWIdData);

            Product product = new Product();
            product.Valid = valid;
            // The stored type code selects the configured product, and that product resolves the
            // stored numeric revision.
            product.CfgProduct = cfgProducts.GetCfgProduct(item.item.nType);
            product.CfgRevision = product.CfgProduct.GetCfgRevision(item.item.nRevision);
            product.SN = item.item.nSN;
            product.ProductionDate = create(item.production);
            product.CalibrationDate = create(item.calibration);
            // Cards
            Card[] cards = new Card[product.CfgProduct.Cards.Length];
            // One Card is built per configured card, in configuration order, and matched by type
            // against the stored slots. With configured cards A, B, C and stored slots [C, A],
            // cards[0] takes slot 1, cards[1] finds no match and keeps the values new Card()
            // gives, and cards[2] takes slot 0.
            for (int c = 0; c < cards.Length; ++c)
            {
                var card = new Card();
                card.CfgCard = product.CfgProduct.Cards[c];
                for (int i = 0; i < item.nCardCount; ++i)
                {
                    if (item.cards[i].nType != card.CfgCard.Value)
                        continue;
                    // A free-format card has no configured revision list (GetAllProductAvailable
                    // leaves it null). So its stored revision text is wrapped in a new CfgRevision
                    // with value 0 and enabled true, and SN is set to -1 while the serial goes
                    // into FreeSN.
                    if (product.CfgProduct.GetCfgCard(card.CfgCard.Value).FreeFormat)
                    {
                        card.CfgRevision = new CfgRevision(0, item.cards[i].tcRevision, true);
                        card.FreeSN = item.cards[i].tcSN;
                        card.SN = -1;
                    }
                    else
                    {
                        // For other cards the numeric revision is looked up in the card's own
                        // revision list and the numeric serial is taken.
                        card.CfgRevision = card.CfgCard.GetCfgRevision(item.cards[i].nRevision);
                        card.SN = item.cards[i].nSN;
                    }
                    // The first stored slot with a matching type wins, and any later slot with the
                    // same type is ignored.
                    break;
                }
                cards[c] = card;
            }
            product.Cards = cards;
            // Accessories
            Accessory[] accessories = new Accessory[product.CfgProduct.Accessories.Length];
            // Accessories are matched in the same way as cards, configured order against the first
            // nAccessoryCount stored slots, but always through the numeric revision and serial.
            for (int a = 0; a < accessories.Length; ++a)
            {
                var accessory = new Accessory();
                accessory.CfgAccessory = product.CfgProduct.Accessories[a];
                for (int i = 0; i < item.nAccessoryCount; ++i)
                {
                    if (item.accessories[i].nType == accessory.CfgAccessory.Value)
                    {
                        accessory.CfgRevision = accessory.CfgAccessory.GetCfgRevision(item.accessories[i].nRevision);
                        accessory.SN = item.accessories[i].nSN;
                        break;
                    }
                }
                accessories[a] = accessory;
            }
            product.Accessories = accessories;

            return product;
        }

        /// <summary>
        /// Builds a fresh record from the edited product and writes it over the stored one; the data
        /// handle is deleted on failure too.
        /// </summary>
        public void SetProduct(Product product)
        {
            _Product item = _Product.newInstance();
            item.item.nType = product.CfgProduct.Value;
            item.item.nRevision = product.CfgRevision.Value;
            // The numeric fields are also written as text: revision 7 becomes "7". Any int serial
            // is at most 11 characters, such as "-2147483648", which fits the 15 usable characters
            // of tcSN.
            item.item.tcRevision = item.item.nRevision.ToString();
            item.item.nSN = product.SN;
            item.item.tcSN = item.item.nSN.ToString();
            copy(product.ProductionDate, ref item.production);
            copy(product.CalibrationDate, ref item.calibration);
            // Loops over every card in the product, and only those that have a revision get a slot
            // in the record.
            byte cardCount = (byte)(product.Cards.Length);
            item.nCardCount = 0;
            for (byte c = 0; c < cardCount; ++c)
            {
                // A card with no revision gets no slot, so a later GetProduct finds no match for
                // it.
                if (product.Cards[c].CfgRevision == null)
                    continue;
                // ic is the number of slots filled so far, so kept cards are packed from slot 0.
                // With three cards where only the middle one lacks a revision, card 0 goes to slot
                // 0, card 2 goes to slot 1, and nCardCount ends at 2.
                byte ic = item.nCardCount;
                item.cards[ic].nType = product.Cards[c].CfgCard.Value;
                // Free-format cards write their text revision and serial; other cards write the
                // numeric values, as ExportProductToCSV does.
                if (product.Cards[c].CfgCard.FreeFormat)
                {
                    item.cards[ic].tcRevision = product.Cards[c].CfgRevision.Description;
                    item.cards[ic].tcSN = product.Cards[c].FreeSN;
                }
                else
                {
                    item.cards[ic].nRevision = (byte)(product.Cards[c].CfgRevision.Value);
                    item.cards[ic].nSN = product.Cards[c].SN;
                }
                ++item.nCardCount;
            }
            // Accessories are packed in the same way as cards, always with numeric revision and
            // serial.
            byte accessoryCount = (byte)(product.Accessories.Length);
            item.nAccessoryCount = 0;
            for (byte a = 0; a < accessoryCount; ++a)
            {
                if (product.Accessories[a].CfgRevision == null)
                    continue;
                byte ia = item.nAccessoryCount;
                item.accessories[ia].nRevision = product.Accessories[a].CfgRevision.Value;
                item.accessories[ia].nType = product.Accessories[a].CfgAccessory.Value;
                item.accessories[ia].nSN = product.Accessories[a].SN;
                ++item.nAccessoryCount;
            }
            // The record is set into a fresh data handle and then written. Each failure path
            // deletes the handle before throwing, and the success path deletes it after the write.
            System.IntPtr ptrHWIdData = HWId_CreateHWIdData();
            if(!HWIdentification.HWId_SetProduct(ptrHWIdData, ref item))
            {
                HWId_DeleteHwIdData(ptrHWIdData);
                throw new Exception("Can not read product !");
            }
            // Runs only after HWId_SetProduct has loaded the record into the handle; nothing is
            // written if that step failed.
            if(!HWIdentification.HWId_WriteHWIdData(ptrHWIdData))
            {
                HWId_DeleteHwIdData(ptrHWIdData);
                throw new Exception("Can not write HW Id Data !");
            }
            HWId_DeleteHwIdData(ptrHWIdData);
        }

        /// <summary>
        /// Clears the cache first, throwing if that fails, then asks the library to write the raw
        /// data to the given path, passed as an ANSI string. The native result is returned rather
        /// than thrown.
        /// </summary>
        public bool DumpRawToFile(string dumpRawFile)
        {
            if (!HWId_ClearCache())
                throw new Exception("Can not clear cache !");
            return HWId_DumpHWIdRawData(dumpRawFile);
        }

        public bool ExportProductToCSV(Product product, string csvFilename)
        {
            // Builds the record much as SetProduct does, but the product's own tcRevision and tcSN
            // are left unset.
            _Product item = _Product.newInstance();
            item.item.nType = product.CfgProduct.Value;
            item.item.nRevision = product.CfgRevision.Value;
            item.item.nSN = product.SN;
            copy(product.ProductionDate, ref item.production);
            copy(product.CalibrationDate, ref item.calibration);
            byte cardCount = (byte)(product.Cards.Length);
            item.nCardCount = 0;
            // Cards are chosen by Present here. ic and nCardCount start at 0 and go up together,
            // so each kept card lands in the next free slot from the front.
            for (byte c = 0, ic = 0; c < cardCount; ++c)
            {
                if (product.Cards[c].Present)
                {
                    item.cards[ic].nType = product.Cards[c].CfgCard.Value;
                    if (product.Cards[c].CfgCard.FreeFormat)
                    {
                        item.cards[ic].tcRevision = product.Cards[c].CfgRevision.Description;
                        item.cards[ic].tcSN = product.Cards[c].FreeSN;
                    }
                    else
                    {
                        item.cards[ic].nRevision = product.Cards[c].CfgRevision.Value;
                        item.cards[ic].nSN = product.Cards[c].SN;
                    }
                    ++ic;
                    ++item.nCardCount;
                }
            }
            // Accessories are packed as in SetProduct: those without a revision are not fitted
            // and are skipped.
            byte accessoryCount = (byte)(product.Accessories.Length);
            item.nAccessoryCount = 0;
            for (byte a = 0; a < accessoryCount; ++a)
            {
                if (product.Accessories[a].CfgRevision == null)
                    continue;
                byte ia = item.nAccessoryCount;
                item.accessories[ia].nType = product.Accessories[a].CfgAccessory.Value;
                item.accessories[ia].nRevision = product.Accessories[a].CfgRevision.Value;
                item.accessories[ia].nSN = product.Accessories[a].SN;
                ++item.nAccessoryCount;
            }
            // Export uses a configuration handle together with the in-memory record; this method
            // makes no device read or write call of its own.
            System.IntPtr ptrHWIdCfgData = HWId_CreateHWIdCfgData();
            try
            {
                // Returns false when no configuration handle is available; the finally block still
                // runs before the method returns.
                if(System.IntPtr.Zero == ptrHWIdCfgData)
                    return false;
                if (!HWIdentification.HWId_ExportProductToCSV(ptrHWIdCfgData, ref item, csvFilename))
                    return false;
            }
            finally
            {
                // Runs on every exit from the try: either early return, success, or an exception
                // thrown by the native call.
                HWId_DeleteHwIdCfgData(ptrHWIdCfgData);
            }
            return true;
        }


        /// <summary>
        /// Builds the whole configuration tree from the library: products, each with its revisions,
        /// cards and accessories, and each card or accessory with its own revisions. The result is
        /// what GetProduct and the editor's objects look up type codes and revisions in. It returns
        /// null when no handle is available or when any single native getter fails; a partly built
        /// tree is never returned.
        /// </summary>
        public CfgProducts GetAllProductAvailable()
        {
            System.IntPtr ptrHWIdCfgData = HWId_CreateHWIdCfgData();
            // This return happens before the try is entered, so no delete call is made for a zero
            // handle.
            if(System.IntPtr.Zero == ptrHWIdCfgData)
                return null;
            CfgProduct[] products = null;
            try
            {
                Int32 productCount = 0;
                // Every native failure below throws a bare Exception that the catch turns into a
                // null result.
                if (!HWId_Cfg_GetProductCount(ptrHWIdCfgData, ref productCount))
                    throw new Exception();
                // allocate products
                products = new CfgProduct[productCount];
                for (int productIdx = 0; productIdx < productCount; ++productIdx)
                {
                    UInt32 value = 0;
                    // Each text buffer has capacity 4096 and is passed with size Capacity + 1,
                    // which is 4097.
                    StringBuilder name = new StringBuilder(4096);
                    StringBuilder description = new StringBuilder(4096);
                    if (!HWIdentification.HWId_Cfg_GetProductValue(ptrHWIdCfgData, productIdx, ref value))
                        throw new Exception();
                    if (!HWIdentification.HWId_Cfg_GetProductName(ptrHWIdCfgData, productIdx, name, name.Capacity + 1))
                        throw new Exception();
                    if (!HWIdentification.HWId_Cfg_GetProductDescription(ptrHWIdCfgData, productIdx, description, description.Capacity + 1))
                        throw new Exception();
                    Int32 productRevisionCount = 0;
                    if (!HWIdentification.HWId_Cfg_GetProductRevisionCount(ptrHWIdCfgData, productIdx, ref productRevisionCount))
                        throw new Exception();
                    // Revisions are kept in the library's index order, and CfgRevision stores the
                    // value, the description and the enabled flag.
                    CfgRevision[] revision = new CfgRevision[productRevisionCount];
                    for (int productRevisionIdx = 0; productRevisionIdx < productRevisionCount; ++productRevisionIdx)
                    {
                        Byte cfg_value = 0;
                        StringBuilder cfg_description = new StringBuilder(4096);
                        bool cfg_enabled = false;
                        if (!HWIdentification.HWId_Cfg_GetProductRevisionValue(ptrHWIdCfgData, productIdx, productRevisionIdx, ref cfg_value))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductRevisionDescription(ptrHWIdCfgData, productIdx, productRevisionIdx, cfg_description, cfg_description.Capacity + 1))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductRevisionEnabled(ptrHWIdCfgData, productIdx, productRevisionIdx, ref cfg_enabled))
                            throw new Exception();
                        revision[productRevisionIdx] = new CfgRevision(cfg_value, cfg_description.ToString(), cfg_enabled);
                    }
                    // Cards
                    Int32 productCardCount = 0;
                    if (!HWIdentification.HWId_Cfg_GetProductCardCount(ptrHWIdCfgData, productIdx, ref productCardCount))
                        throw new Exception();
                    CfgCard[] cards = new CfgCard[productCardCount];
                    for (int productCardIdx = 0; productCardIdx < productCardCount; ++productCardIdx)
                    {
                        UInt32 cfg_value = 0;
                        StringBuilder cfg_name = new StringBuilder(4096);
                        StringBuilder cfg_description = new StringBuilder(4096);
                        // visible and readOnly start as true and enabled starts as false. All of
                        // them are passed by ref, so these are the values the native call
                        // receives.
                        bool cfg_visible = true;
                        bool cfg_readOnly = true;
                        if (!HWIdentification.HWId_Cfg_GetProductCardValue(ptrHWIdCfgData, productIdx, productCardIdx, ref cfg_value))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductCardName(ptrHWIdCfgData, productIdx, productCardIdx, cfg_name, cfg_name.Capacity + 1))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductCardDescription(ptrHWIdCfgData, productIdx, productCardIdx, cfg_description, cfg_description.Capacity + 1))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_IsProductCardVisible(ptrHWIdCfgData, productIdx, productCardIdx, ref cfg_visible))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_IsProductCardReadOnly(ptrHWIdCfgData, productIdx, productCardIdx, ref cfg_readOnly))
                            throw new Exception();
                        Int32 productCardRevisionCount = 0;
                        bool freeFormat = false;
                        if (!HWIdentification.HWId_Cfg_GetProductCardRevisionCount(ptrHWIdCfgData, productIdx, productCardIdx, ref productCardRevisionCount, ref freeFormat))
                            throw new Exception();
                        // Free-format cards keep a null revision array; GetProduct and SetProduct
                        // handle them through revision text and FreeSN instead.
                        CfgRevision[] cfgCardRevisions = null;
                        if (!freeFormat)
                        {
                            cfgCardRevisions = new CfgRevision[productCardRevisionCount];
                            for (int productCardRevisionIdx = 0; productCardRevisionIdx < productCardRevisionCount; ++productCardRevisionIdx)
                            {
                                Byte cfg_value1 = 0;
                                StringBuilder cfg_description1 = new StringBuilder(4096);
                                bool cfg_enabled = false;
                                if (!HWIdentification.HWId_Cfg_GetProductCardRevisionValue(ptrHWIdCfgData, productIdx, productCardIdx, productCardRevisionIdx, ref cfg_value1))
                                    throw new Exception();
                                if (!HWIdentification.HWId_Cfg_GetProductCardRevisionDescription(ptrHWIdCfgData, productIdx, productCardIdx, productCardRevisionIdx, cfg_description1, cfg_description1.Capacity + 1))
                                    throw new Exception();
                                if (!HWIdentification.HWId_Cfg_GetProductCardRevisionEnabled(ptrHWIdCfgData, productIdx, productCardIdx, productCardRevisionIdx, ref cfg_enabled))
                                    throw new Exception();
                                cfgCardRevisions[productCardRevisionIdx] = new CfgRevision(cfg_value1, cfg_description1.ToString(), cfg_enabled);
                            }
                        }
                        // A CfgCard carries its free-format flag, which GetProduct, SetProduct and
                        // ExportProductToCSV check when choosing between text and numeric revision
                        // and serial.
                        cards[productCardIdx] = new CfgCard(cfg_value, cfg_name.ToString(), cfg_description.ToString(), cfg_visible, cfg_readOnly, cfgCardRevisions, freeFormat);
                    }
                    // Accessories
                    Int32 productAccessoriesCount = 0;
                    if (!HWIdentification.HWId_Cfg_GetProductAccessoryCount(ptrHWIdCfgData, productIdx, ref productAccessoriesCount))
                        throw new Exception();
                    CfgAccessory[] accessories = new CfgAccessory[productAccessoriesCount];
                    for (int productAccessoryIdx = 0; productAccessoryIdx < productAccessoriesCount; ++productAccessoryIdx)
                    {
                        UInt32 cfg_value = 0;
                        StringBuilder cfg_name = new StringBuilder(4096);
                        StringBuilder cfg_description = new StringBuilder(4096);
                        bool cfg_visible = true;
                        bool cfg_readOnly = true;
                        if (!HWIdentification.HWId_Cfg_GetProductAccessoryValue(ptrHWIdCfgData, productIdx, productAccessoryIdx, ref cfg_value))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductAccessoryName(ptrHWIdCfgData, productIdx, productAccessoryIdx, cfg_name, cfg_name.Capacity + 1))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_GetProductAccessoryDescription(ptrHWIdCfgData, productIdx, productAccessoryIdx, cfg_description, cfg_description.Capacity + 1))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_IsProductAccessoryVisible(ptrHWIdCfgData, productIdx, productAccessoryIdx, ref cfg_visible))
                            throw new Exception();
                        if (!HWIdentification.HWId_Cfg_IsProductAccessoryReadOnly(ptrHWIdCfgData, productIdx, productAccessoryIdx, ref cfg_readOnly))
                            throw new Exception();
                        Int32 productAccessoryRevisionCount = 0;
                        if (!HWIdentification.HWId_Cfg_GetProductAccessoryRevisionCount(ptrHWIdCfgData, productIdx, productAccessoryIdx, ref productAccessoryRevisionCount))
                            throw new Exception();
                        // Accessories have no free-format case, so a revision array is always
                        // built, even when the count is zero.
                        CfgRevision[] cfgAccessoryRevisions = new CfgRevision[productAccessoryRevisionCount];
                        for (int productAccessoryRevisionIdx = 0; productAccessoryRevisionIdx < productAccessoryRevisionCount; ++productAccessoryRevisionIdx)
                        {
                            Byte cfg_value1 = 0;
                            StringBuilder cfg_description1 = new StringBuilder(4096);
                            bool cfg_enabled = false;
                            if (!HWIdentification.HWId_Cfg_GetProductAccessoryRevisionValue(ptrHWIdCfgData, productIdx, productAccessoryIdx, productAccessoryRevisionIdx, ref cfg_value1))
                                throw new Exception();
                            if (!HWIdentification.HWId_Cfg_GetProductAccessoryRevisionDescription(ptrHWIdCfgData, productIdx, productAccessoryIdx, productAccessoryRevisionIdx, cfg_description1, cfg_description1.Capacity + 1))
                                throw new Exception();
                            if (!HWIdentification.HWId_Cfg_GetProductAccessoryRevisionEnabled(ptrHWIdCfgData, productIdx, productAccessoryIdx, productAccessoryRevisionIdx, ref cfg_enabled))
                                throw new Exception();
                            cfgAccessoryRevisions[productAccessoryRevisionIdx] = new CfgRevision(cfg_value1, cfg_description1.ToString(), cfg_enabled);
                        }
                        accessories[productAccessoryIdx] = new CfgAccessory(cfg_value, cfg_name.ToString(), cfg_description.ToString(), cfg_visible, cfg_readOnly, cfgAccessoryRevisions);
                    }
                    // Only a product whose revisions, cards and accessories were all read without
                    // failure is stored in the array.
                    products[productIdx] = new CfgProduct(value, name.ToString(), description.ToString(), revision, cards, accessories);
                }
            }
            catch(Exception ex)
            {
                string st = ex.StackTrace;
                // Any failure discards the whole array, including products already built, so
                // callers see null and never a partial list.
                products = null;
            }
            finally
            {
                // The configuration handle is released whether the enumeration finished or threw.
                HWIdentification.HWId_DeleteHwIdCfgData(ptrHWIdCfgData);
            }
            // A failed enumeration returns null, as a missing configuration handle does.
            return products == null ? null : new CfgProducts(products);
        }
    }
}

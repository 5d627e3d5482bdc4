/*
 * Binds a native hardware interface that is exposed as a table of function pointers. GetHWAPI
 * returns the table's address; the constructor copies the table into HWAPI_t and wraps each entry
 * in a typed Cdecl delegate stored in a public field. The native Initialize runs last in the
 * constructor, after every delegate is bound, and Dispose calls Terminate. Callers then invoke the
 * delegate fields directly for GPIO, temperature, voltage, battery, backlight and I2C access, and
 * each call reports success as a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace HWAPI_SimulatorGUI
{
    class HWAPI
    {
        /// <summary>
        /// A copy of the native table, taken once by PtrToStructure; the delegates are built from
        /// this copy, so the native table is not read again.
        /// </summary>
        private HWAPI_t hwapi;

        /// <summary>
        /// Set in the constructor before Initialize runs; each call through these fields goes
        /// straight to the native function.
        /// </summary>
        public Initialize_d Initialize;
        public Terminate_d Terminate;
        public GetGPIOState_d GetGPIOState;
        public SetGPIOState_d SetGPIOState;
        public GetTemperature_d GetTemperature;
        public GetVoltage_d GetVoltage;
        public GetBatteryInfo_d GetBatteryInfo;
        public GetStatusBacklightScreen_d GetStatusBacklightScreen;
        public SetStatusBacklightScreen_d SetStatusBacklightScreen;
        public I2CWriteWithRetry_d I2CWriteWithRetry;
        public I2CWriteReadCombined_d I2CWriteReadCombined;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool Initialize_d();

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void Terminate_d();

        /// <summary>
        /// MarshalAs U4 sends the enum as a 32-bit unsigned value, so the numbers in GPIOState must
        /// match the native ones.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetGPIOState_d([MarshalAs(UnmanagedType.U4)] GPIOState gpioState,
                                            out bool state);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetGPIOState_d([MarshalAs(UnmanagedType.U4)] GPIOState gpioState,
                                            bool state);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetTemperature_d([MarshalAs(UnmanagedType.U4)] TemperatureProbe temperatureProbe,
                                            out double dTemp);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetVoltage_d([MarshalAs(UnmanagedType.U4)] VoltageProbe voltageProbe, out double dVolt);

        /// <summary>
        /// powerType comes back as a 32-bit value. rBatteriesInfo is marshalled in and copied back,
        /// so the caller's struct receives the native result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetBatteryInfo_d([MarshalAs(UnmanagedType.U4)] out PowerType powerType,
                                            ref BatteriesInfo_t rBatteriesInfo);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetStatusBacklightScreen_d([MarshalAs(UnmanagedType.U4)] out int iBrightness);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetStatusBacklightScreen_d([MarshalAs(UnmanagedType.U4)] int iBrightness);

        /// <summary>
        /// Pointer delegates leave pinning to the caller, and lengths are passed as 64-bit
        /// integers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate bool I2CWriteWithRetry_d(byte bAddr, byte* pBytes, Int64 dwLen);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate bool I2CWriteReadCombined_d(byte bAddr,
                                                byte* pBytesWrite,
                                                Int64 dwLenWrite,
                                                byte* pBytesRead,
                                                Int64 dwLenRead);

        public enum TemperatureProbe : UInt32
        {
            TP_Cpu = 0,
            TP_Fpga = 1
        }

        public enum VoltageProbe : UInt32
        {
            VP_Fpga = 0
        }

        public enum PowerType : UInt32
        {
            PT_Unknown = 0,
            PT_Battery = 1,
            PT_PLUG = 2
        }

        public enum GPIOState : UInt32
        {
            GS_AlarmState = 0,
            GS_BacklightState = 1,
            GS_Spare1 = 2,
            GS_Spare2 = 3
        }

        /// <summary>
        /// Marshalled field by field in this order, with bool fields using the default 4-byte BOOL
        /// layout for structures. The native struct must therefore use the same order and sizes.
        /// </summary>
        public struct BatteryInfo_t
        {
            public bool bPresent;
            public int iLevel;
            public int iLife;
            public bool bCharging;
            public double dTemp;
            public bool bExtractible;
        }

        /// <summary>
        /// Three BatteryInfo_t records laid out consecutively in this order.
        /// </summary>
        public struct BatteriesInfo_t
        {
            public BatteryInfo_t rBatteryEquivalent;
            public BatteryInfo_t rBattery1;
            public BatteryInfo_t rBattery2;
        }

        /// <summary>
        /// Field order must match the pointer order of the native table, because PtrToStructure
        /// reads the IntPtrs sequentially; swapping two fields would bind each delegate to the
        /// wrong function.
        /// </summary>
        private struct HWAPI_t
        {
            public IntPtr Initialize;
            public IntPtr Terminate;
            public IntPtr GetGPIOState;
            public IntPtr SetGPIOState;
            public IntPtr GetTemperature;
            public IntPtr GetVoltage;
            public IntPtr GetBatteryInfo;
            public IntPtr GetStatusBacklightScreen;
            public IntPtr SetStatusBacklightScreen;
            public IntPtr I2CWriteWithRetry;
            public IntPtr I2CWriteReadCombined;
        }

        /// <summary>
        /// Same sequential pointer layout, for three setters whose signatures are SetTemperature_d,
        /// SetVoltage_d and SetBatteryInfo_d below.
        /// </summary>
        private struct HWAPI_Simu_t
        {
            public IntPtr SetTemperature;
            public IntPtr SetVoltage;
            public IntPtr SetBatteryInfo;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetTemperature_d([MarshalAs(UnmanagedType.U4)] TemperatureProbe temperatureProbe,
                                            double dTemp);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetVoltage_d([MarshalAs(UnmanagedType.U4)] VoltageProbe voltageProbe, double dVolt);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetBatteryInfo_d([MarshalAs(UnmanagedType.U4)] PowerType powerType,
                                            ref BatteriesInfo_t rBatteriesInfo);

        /// <summary>
        /// Returns the address of the native function table that the constructor reads.
        /// </summary>
        [DllImport("HWAPI_Congatec.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetHWAPI();

        public HWAPI()
        {
            IntPtr hwapi_ptr = GetHWAPI();

            // GetDelegateForFunctionPointer does not check signatures, so each delegate type must
            // match its native function exactly.
            this.hwapi = (HWAPI_t)Marshal.PtrToStructure(hwapi_ptr, typeof(HWAPI_t));

            this.Initialize = (Initialize_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.Initialize, typeof(Initialize_d));
            this.Terminate = (Terminate_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.Terminate, typeof(Terminate_d));
            this.GetGPIOState = (GetGPIOState_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.GetGPIOState, typeof(GetGPIOState_d));
            this.SetGPIOState = (SetGPIOState_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.SetGPIOState, typeof(SetGPIOState_d));
            this.GetTemperature = (GetTemperature_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.GetTemperature, typeof(GetTemperature_d));
            this.GetVoltage = (GetVoltage_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.GetVoltage, typeof(GetVoltage_d));
            this.GetBatteryInfo = (GetBatteryInfo_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.GetBatteryInfo, typeof(GetBatteryInfo_d));
            this.GetStatusBacklightScreen = (GetStatusBacklightScreen_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.GetStatusBacklightScreen, typeof(GetStatusBacklightScreen_d));
            this.SetStatusBacklightScreen = (SetStatusBacklightScreen_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.SetStatusBacklightScreen, typeof(SetStatusBacklightScreen_d));
            this.I2CWriteWithRetry = (I2CWriteWithRetry_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.I2CWriteWithRetry, typeof(I2CWriteWithRetry_d));
            this.I2CWriteReadCombined = (I2CWriteReadCombined_d)Marshal.GetDelegateForFunctionPointer(this.hwapi.I2CWriteReadCombined, typeof(I2CWriteReadCombined_d));

            // Runs only after every delegate is bound; on failure, the exception is thrown without
            // calling Terminate.
            if (this.Initialize() == false)
            {
                throw new System.Exception("Initialization failed!");
            }
        }

        public void Dispose()
        {
            // Calls the native Terminate on every call, since no state records that it already
            // ran.
            this.Terminate();
        }
    }
}

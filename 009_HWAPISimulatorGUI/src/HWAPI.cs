/*
 * Exposes a native hardware API and its simulator through typed delegates. The constructor asks
 * the DLL for two tables of function pointers, copies each into a managed struct, and wraps each
 * pointer in a Cdecl delegate. The hardware table supplies the initialize, GPIO, sensor, battery
 * and backlight calls, and the simulation table supplies setters that inject temperature, voltage
 * and battery values for the getters to report. Initialize runs at the end of construction and
 * Dispose calls Terminate, so each instance pairs the two calls. The nested structs and enums fix
 * the layouts and values that cross the native boundary.
 */
using System;
using System.Runtime.InteropServices;

namespace HWAPI_SimulatorGUI
{
    class HWAPI
    {
        /// <summary>
        /// Returns the address of a native table of function pointers, which the constructor reads
        /// as an HWAPI_t.
        /// </summary>
        [DllImport("HWAPI_Simulator.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetHWAPI")]
        static extern IntPtr GetHWAPI();
        /// <summary>
        /// Returns a second table holding only the simulator setters, read as an HWAPI_Simu_t.
        /// </summary>
        [DllImport("HWAPI_Simulator.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetHWAPI_Simu")]
        static extern IntPtr GetHWAPI_Simu();

        HWAPI_t hwapi;
        HWAPI_Simu_t hwapi_simu;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool Initialize_d();
        public Initialize_d Initialize;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void Terminate_d();
        public Terminate_d Terminate;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetGPIOState_d([MarshalAs(UnmanagedType.U4)] GPIOState gpioState, out bool state);
        public GetGPIOState_d GetGPIOState;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetGPIOState_d([MarshalAs(UnmanagedType.U4)] GPIOState gpioState, bool state);
        public SetGPIOState_d SetGPIOState;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetTemperature_d([MarshalAs(UnmanagedType.U4)] TemperatureProbe temperatureProbe, out double dTemp);
        public GetTemperature_d GetTemperature;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetVoltage_d([MarshalAs(UnmanagedType.U4)] VoltageProbe voltageProbe, out double dVolt);
        public GetVoltage_d GetVoltage;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetBatteryInfo_d([MarshalAs(UnmanagedType.U4)] out PowerType powerType, ref BatteriesInfo_t rBatteriesInfo);
        public GetBatteryInfo_d GetBatteryInfo;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetTemperature_d([MarshalAs(UnmanagedType.U4)] TemperatureProbe temperatureProbe, double dTemp);
        public SetTemperature_d SetTemperature;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetVoltage_d([MarshalAs(UnmanagedType.U4)] VoltageProbe voltageProbe, double dVolt);
        public SetVoltage_d SetVoltage;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetBatteryInfo_d([MarshalAs(UnmanagedType.U4)] PowerType powerType, ref BatteriesInfo_t rBatteriesInfo);
        public SetBatteryInfo_d SetBatteryInfo;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool GetStatusBacklightScreen_d([MarshalAs(UnmanagedType.U4)] out int iBrightness);
        public GetStatusBacklightScreen_d GetStatusBacklightScreen;
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate bool SetStatusBacklightScreen_d([MarshalAs(UnmanagedType.U4)] int iBrightness);
        public SetStatusBacklightScreen_d SetStatusBacklightScreen;

        public HWAPI()
        {
            IntPtr ptr_HWAPI = GetHWAPI();
            IntPtr ptr_HWAPI_Simu = GetHWAPI_Simu();
            // PtrToStructure copies the pointers by position, so the field order of HWAPI_t must
            // match the native table exactly.
            hwapi = (HWAPI_t)Marshal.PtrToStructure(ptr_HWAPI, typeof(HWAPI_t));
            hwapi_simu = (HWAPI_Simu_t)Marshal.PtrToStructure(ptr_HWAPI_Simu, typeof(HWAPI_Simu_t));

            Initialize = (Initialize_d)Marshal.GetDelegateForFunctionPointer(hwapi.Initialize, typeof(Initialize_d));
            Terminate = (Terminate_d)Marshal.GetDelegateForFunctionPointer(hwapi.Terminate, typeof(Terminate_d));
            GetGPIOState = (GetGPIOState_d)Marshal.GetDelegateForFunctionPointer(hwapi.GetGPIOState, typeof(GetGPIOState_d));
            SetGPIOState = (SetGPIOState_d)Marshal.GetDelegateForFunctionPointer(hwapi.SetGPIOState, typeof(SetGPIOState_d));
            GetTemperature = (GetTemperature_d)Marshal.GetDelegateForFunctionPointer(hwapi.GetTemperature, typeof(GetTemperature_d));
            GetVoltage = (GetVoltage_d)Marshal.GetDelegateForFunctionPointer(hwapi.GetVoltage, typeof(GetVoltage_d));
            GetBatteryInfo = (GetBatteryInfo_d)Marshal.GetDelegateForFunctionPointer(hwapi.GetBatteryInfo, typeof(GetBatteryInfo_d));
            GetStatusBacklightScreen = (GetStatusBacklightScreen_d)Marshal.GetDelegateForFunctionPointer(hwapi.GetStatusBacklightScreen, typeof(GetStatusBacklightScreen_d));
            SetStatusBacklightScreen = (SetStatusBacklightScreen_d)Marshal.GetDelegateForFunctionPointer(hwapi.SetStatusBacklightScreen, typeof(SetStatusBacklightScreen_d));

            // These three delegates come from the simulation table, not the hardware table.
            SetTemperature = (SetTemperature_d)Marshal.GetDelegateForFunctionPointer(hwapi_simu.SetTemperature, typeof(SetTemperature_d));
            SetVoltage = (SetVoltage_d)Marshal.GetDelegateForFunctionPointer(hwapi_simu.SetVoltage, typeof(SetVoltage_d));
            SetBatteryInfo = (SetBatteryInfo_d)Marshal.GetDelegateForFunctionPointer(hwapi_simu.SetBatteryInfo, typeof(SetBatteryInfo_d));

            // If initialization reports false the constructor throws, so no instance exists and
            // Terminate is never reached through Dispose.
            if (!Initialize())
                throw new Exception("Initialization failed!");
        }

        /// <summary>
        /// Calls the native Terminate once for the Initialize done in the constructor; calling it
        /// again repeats the native call.
        /// </summary>
        public void Dispose()
        {
            Terminate();
        }

        /// <summary>
        /// Fields are read in declaration order, so adding, removing or reordering one shifts every
        /// later delegate onto the wrong native function.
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
        }

        private struct HWAPI_Simu_t
        {
            public IntPtr SetTemperature;
            public IntPtr SetVoltage;
            public IntPtr SetBatteryInfo;
        }

        /// <summary>
        /// Three battery records laid out back to back in this order, with an equivalent record
        /// followed by two individual ones.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BatteriesInfo_t
        {
            public BatteryInfo_t rBatteryEquivalent;
            public BatteryInfo_t rBattery1;
            public BatteryInfo_t rBattery2;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct BatteryInfo_t
        {
            /// <summary>
            /// A bool field in a marshalled struct defaults to a 4-byte value, which affects the
            /// offsets of every later field.
            /// </summary>
            public bool bPresent;
            public int iLevel;
            public int iLife;
            public bool bCharging;
            public double dTemp;
            public bool bExtractible;
            /// <summary>
            /// The serial number is stored inline as exactly 32 bytes, so the struct size stays
            /// fixed across the boundary.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] sn;
            public double dVoltage;
            public double dRate;
            public int nSlotIdx;
        }

        /// <summary>
        /// The values are sent as plain unsigned integers, so they must keep matching the native
        /// numbering; GS_COUNT equals the number of entries before it.
        /// </summary>
        public enum GPIOState : uint
        {
            GS_WifiState = 0,
            GS_BacklightState = 1,
            GS_MUX_IO = 2,
            GS_FPGA_1_Reset = 3,
            GS_FPGA_2_Reset = 4,
            GS_FPGA_1_Ready = 5,
            GS_COUNT = 6
        };

        public enum PowerType : uint
        {
            PT_Unknown = 0,
            PT_Battery = 1,
            PT_PLUG = 2,
        };

        public enum TemperatureProbe : uint
        {
            TP_Cpu = 0,
            TP_Fpga = 1,
        }

        public enum VoltageProbe : uint
        {
            VP_Fpga = 0
        }
    }
}

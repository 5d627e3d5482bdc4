/*
 * Sets temperatures, a voltage and battery information through one HWAPI instance, then reads
 * every value back through the same instance. The readings are kept in locals so they can be
 * compared after Dispose.
 */
using HWAPI_SimulatorGUI;
using Xunit;

namespace HWAPI_SimulatorGUI.Tests
{
    public class HWAPITests
    {
        [Fact]
        public void ValuesSetThroughHWAPI_ReadBackThroughHWAPI()
        {
            HWAPI hwapi = new HWAPI();
            // sn is left null, as btnSet_Click leaves it.
            HWAPI.BatteriesInfo_t set = new HWAPI.BatteriesInfo_t();
            // Only some fields of the nested battery records are set; the rest keep their default
            // values.
            set.rBatteryEquivalent.iLevel = 50;
            set.rBatteryEquivalent.iLife = 7200;
            set.rBattery1.bPresent = true;
            set.rBattery1.dTemp = 31.5;
            set.rBattery2.iLevel = 255;

            Assert.True(hwapi.SetTemperature(HWAPI.TemperatureProbe.TP_Cpu, 55));
            Assert.True(hwapi.SetTemperature(HWAPI.TemperatureProbe.TP_Fpga, 40));
            Assert.True(hwapi.SetVoltage(HWAPI.VoltageProbe.VP_Fpga, 1.2));
            Assert.True(hwapi.SetBatteryInfo(HWAPI.PowerType.PT_PLUG, ref set));

            HWAPI.BatteriesInfo_t got = new HWAPI.BatteriesInfo_t();
            // GetBatteryInfo also returns the power type that SetBatteryInfo was given.
            Assert.True(hwapi.GetBatteryInfo(out HWAPI.PowerType powerType, ref got));
            hwapi.GetTemperature(HWAPI.TemperatureProbe.TP_Cpu, out double cpu);
            hwapi.GetTemperature(HWAPI.TemperatureProbe.TP_Fpga, out double fpga);
            hwapi.GetVoltage(HWAPI.VoltageProbe.VP_Fpga, out double volt);
            hwapi.Dispose();

            // The tuple compares all three readings in one assertion, exactly, with no tolerance
            // on 1.2.
            Assert.Equal((55.0, 40.0, 1.2), (cpu, fpga, volt));
            Assert.Equal(HWAPI.PowerType.PT_PLUG, powerType);
            Assert.Equal((50, 7200), (got.rBatteryEquivalent.iLevel, got.rBatteryEquivalent.iLife));
            Assert.Equal((true, 31.5), (got.rBattery1.bPresent, got.rBattery1.dTemp));
            Assert.Equal(255, got.rBattery2.iLevel);
        }
    }
}

/*
 * Lets the user play the hardware through an HWAPI instance, in both directions. Load creates the
 * instance and starts the refresh timer. Each tick, and the Get button, calls GetAll, which reads
 * GPIO, probes and battery data into the labels. Set and the power-type button write values back.
 * Other buttons send key codes through Program.KeyDown to act as the device's keys. FormClosing
 * stops the timer before it disposes the instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HWAPI_SimulatorGUI
{
    public partial class FrmHWAPISimulator : Form
    {
        /// <summary>
        /// Created in Load, then disposed and set to null in FormClosing. Every handler uses it
        /// without a null check, so none may run before Load or after closing.
        /// </summary>
        private HWAPI hwapi;
        /// <summary>
        /// Kept so the power-type toggle can give the button back its first colour.
        /// </summary>
        Color btnBgInit;
        /// <summary>
        /// Updated by the power-type toggle and read by btnSet_Click, so a Set keeps the power type
        /// last chosen.
        /// </summary>
        bool bPluggedToPowerSupply = false;
        HWAPI.PowerType paramPowerType;

        public FrmHWAPISimulator()
        {
            InitializeComponent();
        }

        private void FrmHWAPISimulator_Load(object sender, EventArgs e)
        {
            // This must run before any toggle paints the button Coral.
            btnBgInit = btnPowerType.BackColor;

            hwapi = new HWAPI();

            // Puts the form at the bottom-left of the primary screen's working area. For example,
            // a working height of 1040 and a form height of 188 give y = 852.
            Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Height - Height);

            // Setting chkTimer.Checked raises CheckedChanged, which calls setAutoRefreshTimer
            // again with the same value, so the timer ends in the same state.
            setAutoRefreshTimer(true);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            hwapi.SetTemperature(HWAPI.TemperatureProbe.TP_Cpu, (double)nudCPU.Value);
            hwapi.SetTemperature(HWAPI.TemperatureProbe.TP_Fpga, (double)nudFPGA_1.Value);
            hwapi.SetVoltage(HWAPI.VoltageProbe.VP_Fpga, (double)nudFPGA_2.Value);


            HWAPI.BatteriesInfo_t batteriesInfo = new HWAPI.BatteriesInfo_t();
            batteriesInfo.rBatteryEquivalent.bPresent = chkBatPresentG.Checked;
            batteriesInfo.rBatteryEquivalent.bCharging = chkChargingG.Checked;
            // When the error box is ticked, level 255 is sent instead of the spinner value.
            batteriesInfo.rBatteryEquivalent.iLevel = (chkBoxBatteryErrorG.Checked) ? 255 : (int)nudBatteryLevelG.Value;
            // The result is 14400 scaled by the level percentage, in integer arithmetic with the
            // multiply done first. For 75%, 14400*75/100 = 10800, which GetBatteryInfo shows as
            // "3h0min". The spinner value is still used here when the error box is ticked.
            batteriesInfo.rBatteryEquivalent.iLife = 240 * 60 * (int)nudBatteryLevelG.Value / 100;
            batteriesInfo.rBatteryEquivalent.dTemp = (double)numTempG.Value;
            batteriesInfo.rBatteryEquivalent.bExtractible = chkExtractibleG.Checked;

            batteriesInfo.rBattery1.bPresent = chkBatPresent1.Checked;
            batteriesInfo.rBattery1.bCharging = chkCharging1.Checked;
            batteriesInfo.rBattery1.iLevel = (chkBoxBatteryError1.Checked) ? 255 : (int)nudBatteryLevel1.Value;
            batteriesInfo.rBattery1.iLife = 240 * 60 * (int)nudBatteryLevel1.Value / 100;
            batteriesInfo.rBattery1.dTemp = (double)numTemp1.Value;
            batteriesInfo.rBattery1.bExtractible = chkExtractible1.Checked;

            batteriesInfo.rBattery2.bPresent = chkBatPresent2.Checked;
            batteriesInfo.rBattery2.bCharging = chkCharging2.Checked;
            batteriesInfo.rBattery2.iLevel = (chkBoxBatteryError2.Checked) ? 255 : (int)nudBatteryLevel2.Value;
            batteriesInfo.rBattery2.iLife = 240 * 60 * (int)nudBatteryLevel2.Value / 100;
            batteriesInfo.rBattery2.dTemp = (double)numTemp2.Value;
            batteriesInfo.rBattery2.bExtractible = chkExtractible2.Checked;

            hwapi.SetBatteryInfo(bPluggedToPowerSupply ? HWAPI.PowerType.PT_PLUG : HWAPI.PowerType.PT_Battery, ref batteriesInfo);
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            GetAll();
        }

        private void btnPowerType_Click(object sender, EventArgs e)
        {
            HWAPI.BatteriesInfo_t batteries = new HWAPI.BatteriesInfo_t();
            // Reads the current power type and battery data, so the write-back below changes only
            // the power type and keeps the battery fields.
            this.hwapi.GetBatteryInfo(out paramPowerType, ref batteries);

            switch (paramPowerType)
            {
                case HWAPI.PowerType.PT_Battery:
                    btnPowerType.BackColor = Color.Coral;
                    paramPowerType = HWAPI.PowerType.PT_PLUG;
                    bPluggedToPowerSupply = true;
                    break;
                case HWAPI.PowerType.PT_PLUG:
                    btnPowerType.BackColor = btnBgInit;
                    paramPowerType = HWAPI.PowerType.PT_Battery;
                    bPluggedToPowerSupply = false;
                    break;
                // An unknown type is left as read, so SetBatteryInfo writes the same value back.
                default:
                    btnPowerType.Text = "ERROR !!";
                    break;
            }

            hwapi.SetBatteryInfo(paramPowerType, ref batteries);
        }



        private void GetGPIOState()
        {
            bool pState;
            string result = "";
            // Queries GPIOState values 0 to 5 by casting the index. The label gets text such as "1
            // 0 0 1 0 0 ", with a trailing space.
            for (int i = 0; i < 6; i++)
            {
                hwapi.GetGPIOState((HWAPI.GPIOState)i, out pState);
                result += (pState ? "1 " : "0 ");
            }
            lblIOState.Text = result;
        }

        private void GetTempVolt()
        {
            hwapi.GetTemperature(HWAPI.TemperatureProbe.TP_Cpu, out double paramTemp);
            hwapi.GetTemperature(HWAPI.TemperatureProbe.TP_Fpga, out double paramFPGA);
            hwapi.GetVoltage(HWAPI.VoltageProbe.VP_Fpga, out double paramVoltage);
            lbCPU_2.Text = "Temp CPU: " + paramTemp + "°C";
            lbFPGA_3.Text = "Temp FPGA: " + paramFPGA + "°C";
            lbFPGA_4.Text = "Tension FPGA: " + paramVoltage + "V";
        }

        private void GetBatteryInfo()
        {
            HWAPI.BatteriesInfo_t batteries = new HWAPI.BatteriesInfo_t();
            hwapi.GetBatteryInfo(out HWAPI.PowerType powerType, ref batteries);

            lbPowerType.Text = "Power Type: " + powerType.ToString();
            lbBattery_2.Text = "Level Battery: " + batteries.rBatteryEquivalent.iLevel + "%";
            lbBatLvl.Text = "Battery LvL: " + batteries.rBatteryEquivalent.iLevel + "%";
            // iLife is split into hours and leftover minutes. For example, 5400 gives 5400/3600 =
            // 1 and (5400/60)%60 = 30, shown as "1h30min".
            lbBatLife.Text = "Battery Life: " + (batteries.rBatteryEquivalent.iLife / 3600) + "h" + ((batteries.rBatteryEquivalent.iLife / 60) % 60) + "min";
        }

        private void GetAll()
        {
            GetGPIOState();
            GetTempVolt();
            GetBatteryInfo();
        }


        private void FrmHWAPISimulator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped before hwapi is disposed and nulled, so no later tick calls
            // GetAll on it.
            timer1.Enabled = false;

            if (hwapi != null)
            {
                hwapi.Dispose();
                hwapi = null;
            }
        }

        private void timer1_Tick_1(object sender, EventArgs e)
        {
            GetAll();
        }

        private void setAutoRefreshTimer(bool bEnabled)
        {
            // When this changes Checked, CheckedChanged calls back here with the same value. That
            // second call changes nothing, so the chain stops.
            chkTimer.Checked = bEnabled;
            timer1.Enabled = bEnabled;
        }

        private void chkTimer_CheckedChanged(object sender, EventArgs e)
        {
            setAutoRefreshTimer(chkTimer.Checked);
        }

        private void btnScreenshot_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F18);
        }

        private void btnWifi_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F19);
        }

        private void chkBoxBatteryError_CheckedChanged(object sender, EventArgs e)
        {
            // Only the first row's level spinner is disabled. The other two error boxes have no
            // handler.
            nudBatteryLevelG.Enabled = !chkBoxBatteryErrorG.Checked;
        }

        private void btnPlus_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F24);
        }

        private void btnMinus_Click(object sender, EventArgs e)
        {
            // Passed as a raw byte code, not as a Keys member.
            Program.KeyDown((byte)193);
        }

        private void btnStep_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F23);
        }

        private void btnMode_Click(object sender, EventArgs e)
        {
            // One click sends F22 twice, 15 ms apart.
            Program.KeyDown(Keys.F22);
            System.Threading.Thread.Sleep(15);
            Program.KeyDown(Keys.F22);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F21);
        }

        private void btnCustom_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F20);
        }

        private void btnWheelIncr1_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread and blocks it for about RepeatCount × Period ms. The defaults
            // of 32 × 50 block it for 1600 ms, and timer ticks wait until the loop ends. A period
            // of 0 sends the keys with no delay.
            for (uint i = 0; i < numRepeatCount.Value; i++)
            {
                Program.KeyDown(Keys.F13);
                System.Threading.Thread.Sleep((int)(numPeriod.Value));
            }
        }

        private void btnWheelDecr1_Click(object sender, EventArgs e)
        {
            for (uint i = 0; i < numRepeatCount.Value; i++)
            {
                // Same loop as the increment button, but it sends F17.
                Program.KeyDown(Keys.F17);
                System.Threading.Thread.Sleep((int)(numPeriod.Value));
            }
        }

        private void btnStep2_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F23);
        }

        private void btnWheelOK_Click(object sender, EventArgs e)
        {
            Program.KeyDown((byte)194);
        }

        private void btnPowerOff_Click(object sender, EventArgs e)
        {
            Program.KeyDown(Keys.F14);
        }

        private void btnModeLongPress_Click(object sender, EventArgs e)
        {
            // The stopwatch starts before the first key, so the 5100 ms limit includes the 500 ms
            // pause.
            System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            Program.KeyDown(Keys.F22);
            System.Threading.Thread.Sleep(500);
            // After the pause, F22 is sent every 15 ms until 5100 ms have passed. That is at most
            // about 306 more sends, and fewer once the time spent in KeyDown counts. The UI is
            // frozen for the whole time, and the message box appears only when it ends.
            while (stopwatch.ElapsedMilliseconds < 5100)
            {
                Program.KeyDown(Keys.F22);
                System.Threading.Thread.Sleep(15);
            }
            stopwatch.Stop();
            MessageBox.Show("done");

        }
    }
}

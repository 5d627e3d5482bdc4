using System.Windows.Forms;

namespace HWAPI_SimulatorGUI
{
    partial class FrmHWAPISimulator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHWAPISimulator));
            this.btnSet = new System.Windows.Forms.Button();
            this.btnGet = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkTimer = new System.Windows.Forms.CheckBox();
            this.lbCPU_1 = new System.Windows.Forms.Label();
            this.lbFPGA_1 = new System.Windows.Forms.Label();
            this.lbFPGA_2 = new System.Windows.Forms.Label();
            this.lbCPU_2 = new System.Windows.Forms.Label();
            this.lbFPGA_4 = new System.Windows.Forms.Label();
            this.lbFPGA_3 = new System.Windows.Forms.Label();
            this.nudCPU = new System.Windows.Forms.NumericUpDown();
            this.chkGPIO_2 = new System.Windows.Forms.CheckBox();
            this.chkGPIO_3 = new System.Windows.Forms.CheckBox();
            this.nudFPGA_1 = new System.Windows.Forms.NumericUpDown();
            this.nudFPGA_2 = new System.Windows.Forms.NumericUpDown();
            this.btnScreenshot = new System.Windows.Forms.Button();
            this.btnWifi = new System.Windows.Forms.Button();
            this.tCtrlOnglets = new System.Windows.Forms.TabControl();
            this.tPgMain = new System.Windows.Forms.TabPage();
            this.lblIOState = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnModeLongPress = new System.Windows.Forms.Button();
            this.btnPowerOff = new System.Windows.Forms.Button();
            this.btnStep = new System.Windows.Forms.Button();
            this.btnCustom = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnMode = new System.Windows.Forms.Button();
            this.btnMinus = new System.Windows.Forms.Button();
            this.btnPlus = new System.Windows.Forms.Button();
            this.btnPowerType = new System.Windows.Forms.Button();
            this.lbBatLife = new System.Windows.Forms.Label();
            this.lbBatLvl = new System.Windows.Forms.Label();
            this.lbPowerType = new System.Windows.Forms.Label();
            this.tPgAdvanced = new System.Windows.Forms.TabPage();
            this.chkExtractible2 = new System.Windows.Forms.CheckBox();
            this.chkExtractible1 = new System.Windows.Forms.CheckBox();
            this.chkExtractibleG = new System.Windows.Forms.CheckBox();
            this.chkCharging2 = new System.Windows.Forms.CheckBox();
            this.chkCharging1 = new System.Windows.Forms.CheckBox();
            this.chkChargingG = new System.Windows.Forms.CheckBox();
            this.chkBatPresent2 = new System.Windows.Forms.CheckBox();
            this.chkBatPresent1 = new System.Windows.Forms.CheckBox();
            this.chkBatPresentG = new System.Windows.Forms.CheckBox();
            this.numTemp2 = new System.Windows.Forms.NumericUpDown();
            this.numTemp1 = new System.Windows.Forms.NumericUpDown();
            this.numTempG = new System.Windows.Forms.NumericUpDown();
            this.chkBoxBatteryError2 = new System.Windows.Forms.CheckBox();
            this.chkBoxBatteryError1 = new System.Windows.Forms.CheckBox();
            this.nudBatteryLevel2 = new System.Windows.Forms.NumericUpDown();
            this.nudBatteryLevel1 = new System.Windows.Forms.NumericUpDown();
            this.chkBoxBatteryErrorG = new System.Windows.Forms.CheckBox();
            this.lbBattery_1 = new System.Windows.Forms.Label();
            this.nudBatteryLevelG = new System.Windows.Forms.NumericUpDown();
            this.lbBattery_2 = new System.Windows.Forms.Label();
            this.tpWheel = new System.Windows.Forms.TabPage();
            this.btnWheelOK = new System.Windows.Forms.Button();
            this.btnStep2 = new System.Windows.Forms.Button();
            this.btnWheelDecr1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numPeriod = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numRepeatCount = new System.Windows.Forms.NumericUpDown();
            this.btnWheelIncr1 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudCPU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPGA_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPGA_2)).BeginInit();
            this.tCtrlOnglets.SuspendLayout();
            this.tPgMain.SuspendLayout();
            this.tPgAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTempG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevelG)).BeginInit();
            this.tpWheel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRepeatCount)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(604, 50);
            this.btnSet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(88, 27);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(604, 17);
            this.btnGet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(88, 27);
            this.btnGet.TabIndex = 2;
            this.btnGet.Text = "Get";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // chkTimer
            // 
            this.chkTimer.AutoSize = true;
            this.chkTimer.BackColor = System.Drawing.Color.Gainsboro;
            this.chkTimer.Location = new System.Drawing.Point(575, 95);
            this.chkTimer.Margin = new System.Windows.Forms.Padding(2);
            this.chkTimer.Name = "chkTimer";
            this.chkTimer.Size = new System.Drawing.Size(143, 19);
            this.chkTimer.TabIndex = 5;
            this.chkTimer.Text = "Rafraichissement auto";
            this.chkTimer.UseVisualStyleBackColor = false;
            this.chkTimer.CheckedChanged += new System.EventHandler(this.chkTimer_CheckedChanged);
            // 
            // lbCPU_1
            // 
            this.lbCPU_1.AutoSize = true;
            this.lbCPU_1.Location = new System.Drawing.Point(827, 39);
            this.lbCPU_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCPU_1.Name = "lbCPU_1";
            this.lbCPU_1.Size = new System.Drawing.Size(89, 15);
            this.lbCPU_1.TabIndex = 6;
            this.lbCPU_1.Text = "Temp CPU (°C):";
            this.lbCPU_1.Visible = false;
            // 
            // lbFPGA_1
            // 
            this.lbFPGA_1.AutoSize = true;
            this.lbFPGA_1.Location = new System.Drawing.Point(827, 61);
            this.lbFPGA_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbFPGA_1.Name = "lbFPGA_1";
            this.lbFPGA_1.Size = new System.Drawing.Size(95, 15);
            this.lbFPGA_1.TabIndex = 7;
            this.lbFPGA_1.Text = "Temp FPGA (°C):";
            this.lbFPGA_1.Visible = false;
            // 
            // lbFPGA_2
            // 
            this.lbFPGA_2.AutoSize = true;
            this.lbFPGA_2.Location = new System.Drawing.Point(827, 82);
            this.lbFPGA_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbFPGA_2.Name = "lbFPGA_2";
            this.lbFPGA_2.Size = new System.Drawing.Size(100, 15);
            this.lbFPGA_2.TabIndex = 8;
            this.lbFPGA_2.Text = "Tension FPGA (V):";
            this.lbFPGA_2.Visible = false;
            // 
            // lbCPU_2
            // 
            this.lbCPU_2.AutoSize = true;
            this.lbCPU_2.Enabled = false;
            this.lbCPU_2.Location = new System.Drawing.Point(710, 32);
            this.lbCPU_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCPU_2.Name = "lbCPU_2";
            this.lbCPU_2.Size = new System.Drawing.Size(87, 15);
            this.lbCPU_2.TabIndex = 13;
            this.lbCPU_2.Text = "Temp CPU: 0°C";
            this.lbCPU_2.Visible = false;
            // 
            // lbFPGA_4
            // 
            this.lbFPGA_4.AutoSize = true;
            this.lbFPGA_4.Enabled = false;
            this.lbFPGA_4.Location = new System.Drawing.Point(710, 76);
            this.lbFPGA_4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbFPGA_4.Name = "lbFPGA_4";
            this.lbFPGA_4.Size = new System.Drawing.Size(98, 15);
            this.lbFPGA_4.TabIndex = 19;
            this.lbFPGA_4.Text = "Tension FPGA: 0V";
            this.lbFPGA_4.Visible = false;
            // 
            // lbFPGA_3
            // 
            this.lbFPGA_3.AutoSize = true;
            this.lbFPGA_3.Enabled = false;
            this.lbFPGA_3.Location = new System.Drawing.Point(710, 54);
            this.lbFPGA_3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbFPGA_3.Name = "lbFPGA_3";
            this.lbFPGA_3.Size = new System.Drawing.Size(93, 15);
            this.lbFPGA_3.TabIndex = 20;
            this.lbFPGA_3.Text = "Temp FPGA: 0°C";
            this.lbFPGA_3.Visible = false;
            // 
            // nudCPU
            // 
            this.nudCPU.DecimalPlaces = 2;
            this.nudCPU.Location = new System.Drawing.Point(943, 37);
            this.nudCPU.Margin = new System.Windows.Forms.Padding(2);
            this.nudCPU.Name = "nudCPU";
            this.nudCPU.Size = new System.Drawing.Size(48, 23);
            this.nudCPU.TabIndex = 22;
            this.nudCPU.Visible = false;
            // 
            // chkGPIO_2
            // 
            this.chkGPIO_2.AutoSize = true;
            this.chkGPIO_2.Location = new System.Drawing.Point(6, 3);
            this.chkGPIO_2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkGPIO_2.Name = "chkGPIO_2";
            this.chkGPIO_2.Size = new System.Drawing.Size(97, 19);
            this.chkGPIO_2.TabIndex = 24;
            this.chkGPIO_2.Text = "Led Backlight";
            this.chkGPIO_2.UseVisualStyleBackColor = true;
            // 
            // chkGPIO_3
            // 
            this.chkGPIO_3.AutoSize = true;
            this.chkGPIO_3.Location = new System.Drawing.Point(6, 28);
            this.chkGPIO_3.Margin = new System.Windows.Forms.Padding(2);
            this.chkGPIO_3.Name = "chkGPIO_3";
            this.chkGPIO_3.Size = new System.Drawing.Size(80, 19);
            this.chkGPIO_3.TabIndex = 25;
            this.chkGPIO_3.Text = "Led Alarm";
            this.chkGPIO_3.UseVisualStyleBackColor = true;
            // 
            // nudFPGA_1
            // 
            this.nudFPGA_1.DecimalPlaces = 2;
            this.nudFPGA_1.Location = new System.Drawing.Point(943, 59);
            this.nudFPGA_1.Margin = new System.Windows.Forms.Padding(2);
            this.nudFPGA_1.Name = "nudFPGA_1";
            this.nudFPGA_1.Size = new System.Drawing.Size(48, 23);
            this.nudFPGA_1.TabIndex = 27;
            this.nudFPGA_1.Visible = false;
            // 
            // nudFPGA_2
            // 
            this.nudFPGA_2.DecimalPlaces = 2;
            this.nudFPGA_2.Location = new System.Drawing.Point(943, 80);
            this.nudFPGA_2.Margin = new System.Windows.Forms.Padding(2);
            this.nudFPGA_2.Name = "nudFPGA_2";
            this.nudFPGA_2.Size = new System.Drawing.Size(48, 23);
            this.nudFPGA_2.TabIndex = 28;
            this.nudFPGA_2.Visible = false;
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.Location = new System.Drawing.Point(222, 73);
            this.btnScreenshot.Margin = new System.Windows.Forms.Padding(2);
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.Size = new System.Drawing.Size(94, 33);
            this.btnScreenshot.TabIndex = 32;
            this.btnScreenshot.Text = "SCREEN";
            this.btnScreenshot.UseVisualStyleBackColor = true;
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // btnWifi
            // 
            this.btnWifi.Location = new System.Drawing.Point(320, 73);
            this.btnWifi.Margin = new System.Windows.Forms.Padding(2);
            this.btnWifi.Name = "btnWifi";
            this.btnWifi.Size = new System.Drawing.Size(70, 33);
            this.btnWifi.TabIndex = 48;
            this.btnWifi.Text = "WIFI";
            this.btnWifi.UseVisualStyleBackColor = true;
            this.btnWifi.Click += new System.EventHandler(this.btnWifi_Click);
            // 
            // tCtrlOnglets
            // 
            this.tCtrlOnglets.Controls.Add(this.tPgMain);
            this.tCtrlOnglets.Controls.Add(this.tPgAdvanced);
            this.tCtrlOnglets.Controls.Add(this.tpWheel);
            this.tCtrlOnglets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tCtrlOnglets.Location = new System.Drawing.Point(0, 0);
            this.tCtrlOnglets.Margin = new System.Windows.Forms.Padding(2);
            this.tCtrlOnglets.Name = "tCtrlOnglets";
            this.tCtrlOnglets.SelectedIndex = 0;
            this.tCtrlOnglets.Size = new System.Drawing.Size(1018, 149);
            this.tCtrlOnglets.TabIndex = 36;
            // 
            // tPgMain
            // 
            this.tPgMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tPgMain.Controls.Add(this.lblIOState);
            this.tPgMain.Controls.Add(this.label3);
            this.tPgMain.Controls.Add(this.btnModeLongPress);
            this.tPgMain.Controls.Add(this.btnPowerOff);
            this.tPgMain.Controls.Add(this.btnStep);
            this.tPgMain.Controls.Add(this.btnCustom);
            this.tPgMain.Controls.Add(this.btnSave);
            this.tPgMain.Controls.Add(this.btnMode);
            this.tPgMain.Controls.Add(this.btnMinus);
            this.tPgMain.Controls.Add(this.btnPlus);
            this.tPgMain.Controls.Add(this.btnPowerType);
            this.tPgMain.Controls.Add(this.lbBatLife);
            this.tPgMain.Controls.Add(this.lbBatLvl);
            this.tPgMain.Controls.Add(this.lbPowerType);
            this.tPgMain.Controls.Add(this.btnScreenshot);
            this.tPgMain.Controls.Add(this.btnWifi);
            this.tPgMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tPgMain.Location = new System.Drawing.Point(4, 24);
            this.tPgMain.Margin = new System.Windows.Forms.Padding(2);
            this.tPgMain.Name = "tPgMain";
            this.tPgMain.Padding = new System.Windows.Forms.Padding(2);
            this.tPgMain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tPgMain.Size = new System.Drawing.Size(1010, 121);
            this.tPgMain.TabIndex = 0;
            this.tPgMain.Text = "Main";
            // 
            // lblIOState
            // 
            this.lblIOState.AutoSize = true;
            this.lblIOState.Location = new System.Drawing.Point(74, 14);
            this.lblIOState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIOState.Name = "lblIOState";
            this.lblIOState.Size = new System.Drawing.Size(0, 15);
            this.lblIOState.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 14);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 15);
            this.label3.TabIndex = 37;
            this.label3.Text = "IO State:";
            // 
            // btnModeLongPress
            // 
            this.btnModeLongPress.Location = new System.Drawing.Point(503, 58);
            this.btnModeLongPress.Margin = new System.Windows.Forms.Padding(2);
            this.btnModeLongPress.Name = "btnModeLongPress";
            this.btnModeLongPress.Size = new System.Drawing.Size(104, 48);
            this.btnModeLongPress.TabIndex = 46;
            this.btnModeLongPress.Text = "MODE (LongPress)";
            this.btnModeLongPress.UseVisualStyleBackColor = true;
            this.btnModeLongPress.Click += new System.EventHandler(this.btnModeLongPress_Click);
            // 
            // btnPowerOff
            // 
            this.btnPowerOff.Location = new System.Drawing.Point(5, 73);
            this.btnPowerOff.Margin = new System.Windows.Forms.Padding(2);
            this.btnPowerOff.Name = "btnPowerOff";
            this.btnPowerOff.Size = new System.Drawing.Size(104, 33);
            this.btnPowerOff.TabIndex = 45;
            this.btnPowerOff.Text = "Power OFF";
            this.btnPowerOff.UseVisualStyleBackColor = true;
            this.btnPowerOff.Click += new System.EventHandler(this.btnPowerOff_Click);
            // 
            // btnStep
            // 
            this.btnStep.Location = new System.Drawing.Point(569, 5);
            this.btnStep.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep.Name = "btnStep";
            this.btnStep.Size = new System.Drawing.Size(104, 33);
            this.btnStep.TabIndex = 44;
            this.btnStep.Text = "STEP";
            this.btnStep.UseVisualStyleBackColor = true;
            this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
            // 
            // btnCustom
            // 
            this.btnCustom.Location = new System.Drawing.Point(113, 73);
            this.btnCustom.Margin = new System.Windows.Forms.Padding(2);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(104, 33);
            this.btnCustom.TabIndex = 43;
            this.btnCustom.Text = "CUSTOM (P)";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(337, 5);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 33);
            this.btnSave.TabIndex = 43;
            this.btnSave.Text = "SAVE";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnMode
            // 
            this.btnMode.Location = new System.Drawing.Point(394, 58);
            this.btnMode.Margin = new System.Windows.Forms.Padding(2);
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(104, 48);
            this.btnMode.TabIndex = 42;
            this.btnMode.Text = "MODE";
            this.btnMode.UseVisualStyleBackColor = true;
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.Location = new System.Drawing.Point(678, 42);
            this.btnMinus.Margin = new System.Windows.Forms.Padding(2);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(104, 33);
            this.btnMinus.TabIndex = 41;
            this.btnMinus.Text = "-";
            this.btnMinus.UseVisualStyleBackColor = true;
            this.btnMinus.Click += new System.EventHandler(this.btnMinus_Click);
            // 
            // btnPlus
            // 
            this.btnPlus.Location = new System.Drawing.Point(678, 5);
            this.btnPlus.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(104, 33);
            this.btnPlus.TabIndex = 40;
            this.btnPlus.Text = "+";
            this.btnPlus.UseVisualStyleBackColor = true;
            this.btnPlus.Click += new System.EventHandler(this.btnPlus_Click);
            // 
            // btnPowerType
            // 
            this.btnPowerType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPowerType.Location = new System.Drawing.Point(840, 58);
            this.btnPowerType.Margin = new System.Windows.Forms.Padding(2);
            this.btnPowerType.Name = "btnPowerType";
            this.btnPowerType.Size = new System.Drawing.Size(161, 48);
            this.btnPowerType.TabIndex = 39;
            this.btnPowerType.Text = "Plugged to power supply";
            this.btnPowerType.UseVisualStyleBackColor = true;
            this.btnPowerType.Click += new System.EventHandler(this.btnPowerType_Click);
            // 
            // lbBatLife
            // 
            this.lbBatLife.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBatLife.AutoSize = true;
            this.lbBatLife.Location = new System.Drawing.Point(849, 25);
            this.lbBatLife.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBatLife.Name = "lbBatLife";
            this.lbBatLife.Size = new System.Drawing.Size(69, 15);
            this.lbBatLife.TabIndex = 38;
            this.lbBatLife.Text = "Battery Life:";
            // 
            // lbBatLvl
            // 
            this.lbBatLvl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbBatLvl.AutoSize = true;
            this.lbBatLvl.Location = new System.Drawing.Point(849, 42);
            this.lbBatLvl.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBatLvl.Name = "lbBatLvl";
            this.lbBatLvl.Size = new System.Drawing.Size(67, 15);
            this.lbBatLvl.TabIndex = 37;
            this.lbBatLvl.Text = "Battery LvL:";
            // 
            // lbPowerType
            // 
            this.lbPowerType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPowerType.AutoSize = true;
            this.lbPowerType.Location = new System.Drawing.Point(849, 9);
            this.lbPowerType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbPowerType.Name = "lbPowerType";
            this.lbPowerType.Size = new System.Drawing.Size(70, 15);
            this.lbPowerType.TabIndex = 36;
            this.lbPowerType.Text = "Power Type:";
            // 
            // tPgAdvanced
            // 
            this.tPgAdvanced.BackColor = System.Drawing.Color.Gainsboro;
            this.tPgAdvanced.Controls.Add(this.label4);
            this.tPgAdvanced.Controls.Add(this.chkExtractible2);
            this.tPgAdvanced.Controls.Add(this.chkExtractible1);
            this.tPgAdvanced.Controls.Add(this.chkExtractibleG);
            this.tPgAdvanced.Controls.Add(this.chkCharging2);
            this.tPgAdvanced.Controls.Add(this.chkCharging1);
            this.tPgAdvanced.Controls.Add(this.chkChargingG);
            this.tPgAdvanced.Controls.Add(this.chkBatPresent2);
            this.tPgAdvanced.Controls.Add(this.chkBatPresent1);
            this.tPgAdvanced.Controls.Add(this.chkBatPresentG);
            this.tPgAdvanced.Controls.Add(this.numTemp2);
            this.tPgAdvanced.Controls.Add(this.numTemp1);
            this.tPgAdvanced.Controls.Add(this.numTempG);
            this.tPgAdvanced.Controls.Add(this.chkBoxBatteryError2);
            this.tPgAdvanced.Controls.Add(this.chkBoxBatteryError1);
            this.tPgAdvanced.Controls.Add(this.nudBatteryLevel2);
            this.tPgAdvanced.Controls.Add(this.nudBatteryLevel1);
            this.tPgAdvanced.Controls.Add(this.chkBoxBatteryErrorG);
            this.tPgAdvanced.Controls.Add(this.lbBattery_1);
            this.tPgAdvanced.Controls.Add(this.nudBatteryLevelG);
            this.tPgAdvanced.Controls.Add(this.lbBattery_2);
            this.tPgAdvanced.Controls.Add(this.btnSet);
            this.tPgAdvanced.Controls.Add(this.btnGet);
            this.tPgAdvanced.Controls.Add(this.chkTimer);
            this.tPgAdvanced.Controls.Add(this.chkGPIO_2);
            this.tPgAdvanced.Controls.Add(this.chkGPIO_3);
            this.tPgAdvanced.Controls.Add(this.lbCPU_1);
            this.tPgAdvanced.Controls.Add(this.nudFPGA_2);
            this.tPgAdvanced.Controls.Add(this.lbFPGA_1);
            this.tPgAdvanced.Controls.Add(this.nudFPGA_1);
            this.tPgAdvanced.Controls.Add(this.lbFPGA_2);
            this.tPgAdvanced.Controls.Add(this.nudCPU);
            this.tPgAdvanced.Controls.Add(this.lbCPU_2);
            this.tPgAdvanced.Controls.Add(this.lbFPGA_4);
            this.tPgAdvanced.Controls.Add(this.lbFPGA_3);
            this.tPgAdvanced.Location = new System.Drawing.Point(4, 24);
            this.tPgAdvanced.Margin = new System.Windows.Forms.Padding(2);
            this.tPgAdvanced.Name = "tPgAdvanced";
            this.tPgAdvanced.Padding = new System.Windows.Forms.Padding(2);
            this.tPgAdvanced.Size = new System.Drawing.Size(1010, 121);
            this.tPgAdvanced.TabIndex = 1;
            this.tPgAdvanced.Text = "Advanced";
            // 
            // chkExtractible2
            // 
            this.chkExtractible2.AutoSize = true;
            this.chkExtractible2.Location = new System.Drawing.Point(481, 80);
            this.chkExtractible2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkExtractible2.Name = "chkExtractible2";
            this.chkExtractible2.Size = new System.Drawing.Size(81, 19);
            this.chkExtractible2.TabIndex = 46;
            this.chkExtractible2.Text = "Extractible";
            this.chkExtractible2.UseVisualStyleBackColor = true;
            // 
            // chkExtractible1
            // 
            this.chkExtractible1.AutoSize = true;
            this.chkExtractible1.Location = new System.Drawing.Point(481, 54);
            this.chkExtractible1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkExtractible1.Name = "chkExtractible1";
            this.chkExtractible1.Size = new System.Drawing.Size(81, 19);
            this.chkExtractible1.TabIndex = 45;
            this.chkExtractible1.Text = "Extractible";
            this.chkExtractible1.UseVisualStyleBackColor = true;
            // 
            // chkExtractibleG
            // 
            this.chkExtractibleG.AutoSize = true;
            this.chkExtractibleG.Location = new System.Drawing.Point(481, 30);
            this.chkExtractibleG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkExtractibleG.Name = "chkExtractibleG";
            this.chkExtractibleG.Size = new System.Drawing.Size(81, 19);
            this.chkExtractibleG.TabIndex = 44;
            this.chkExtractibleG.Text = "Extractible";
            this.chkExtractibleG.UseVisualStyleBackColor = true;
            this.chkExtractibleG.Visible = false;
            // 
            // chkCharging2
            // 
            this.chkCharging2.AutoSize = true;
            this.chkCharging2.Location = new System.Drawing.Point(394, 78);
            this.chkCharging2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCharging2.Name = "chkCharging2";
            this.chkCharging2.Size = new System.Drawing.Size(75, 19);
            this.chkCharging2.TabIndex = 43;
            this.chkCharging2.Text = "Charging";
            this.chkCharging2.UseVisualStyleBackColor = true;
            // 
            // chkCharging1
            // 
            this.chkCharging1.AutoSize = true;
            this.chkCharging1.Location = new System.Drawing.Point(394, 51);
            this.chkCharging1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCharging1.Name = "chkCharging1";
            this.chkCharging1.Size = new System.Drawing.Size(75, 19);
            this.chkCharging1.TabIndex = 43;
            this.chkCharging1.Text = "Charging";
            this.chkCharging1.UseVisualStyleBackColor = true;
            // 
            // chkChargingG
            // 
            this.chkChargingG.AutoSize = true;
            this.chkChargingG.Location = new System.Drawing.Point(394, 28);
            this.chkChargingG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkChargingG.Name = "chkChargingG";
            this.chkChargingG.Size = new System.Drawing.Size(75, 19);
            this.chkChargingG.TabIndex = 43;
            this.chkChargingG.Text = "Charging";
            this.chkChargingG.UseVisualStyleBackColor = true;
            // 
            // chkBatPresent2
            // 
            this.chkBatPresent2.AutoSize = true;
            this.chkBatPresent2.Location = new System.Drawing.Point(315, 80);
            this.chkBatPresent2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBatPresent2.Name = "chkBatPresent2";
            this.chkBatPresent2.Size = new System.Drawing.Size(65, 19);
            this.chkBatPresent2.TabIndex = 42;
            this.chkBatPresent2.Text = "Present";
            this.chkBatPresent2.UseVisualStyleBackColor = true;
            // 
            // chkBatPresent1
            // 
            this.chkBatPresent1.AutoSize = true;
            this.chkBatPresent1.Location = new System.Drawing.Point(315, 52);
            this.chkBatPresent1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBatPresent1.Name = "chkBatPresent1";
            this.chkBatPresent1.Size = new System.Drawing.Size(65, 19);
            this.chkBatPresent1.TabIndex = 41;
            this.chkBatPresent1.Text = "Present";
            this.chkBatPresent1.UseVisualStyleBackColor = true;
            // 
            // chkBatPresentG
            // 
            this.chkBatPresentG.AutoSize = true;
            this.chkBatPresentG.Location = new System.Drawing.Point(315, 27);
            this.chkBatPresentG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBatPresentG.Name = "chkBatPresentG";
            this.chkBatPresentG.Size = new System.Drawing.Size(65, 19);
            this.chkBatPresentG.TabIndex = 40;
            this.chkBatPresentG.Text = "Present";
            this.chkBatPresentG.UseVisualStyleBackColor = true;
            // 
            // numTemp2
            // 
            this.numTemp2.DecimalPlaces = 2;
            this.numTemp2.Location = new System.Drawing.Point(261, 78);
            this.numTemp2.Margin = new System.Windows.Forms.Padding(2);
            this.numTemp2.Name = "numTemp2";
            this.numTemp2.Size = new System.Drawing.Size(48, 23);
            this.numTemp2.TabIndex = 39;
            // 
            // numTemp1
            // 
            this.numTemp1.DecimalPlaces = 2;
            this.numTemp1.Location = new System.Drawing.Point(261, 52);
            this.numTemp1.Margin = new System.Windows.Forms.Padding(2);
            this.numTemp1.Name = "numTemp1";
            this.numTemp1.Size = new System.Drawing.Size(48, 23);
            this.numTemp1.TabIndex = 38;
            // 
            // numTempG
            // 
            this.numTempG.DecimalPlaces = 2;
            this.numTempG.Location = new System.Drawing.Point(261, 27);
            this.numTempG.Margin = new System.Windows.Forms.Padding(2);
            this.numTempG.Name = "numTempG";
            this.numTempG.Size = new System.Drawing.Size(48, 23);
            this.numTempG.TabIndex = 37;
            // 
            // chkBoxBatteryError2
            // 
            this.chkBoxBatteryError2.AutoSize = true;
            this.chkBoxBatteryError2.Location = new System.Drawing.Point(200, 78);
            this.chkBoxBatteryError2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBoxBatteryError2.Name = "chkBoxBatteryError2";
            this.chkBoxBatteryError2.Size = new System.Drawing.Size(51, 19);
            this.chkBoxBatteryError2.TabIndex = 36;
            this.chkBoxBatteryError2.Text = "Error";
            this.chkBoxBatteryError2.UseVisualStyleBackColor = true;
            // 
            // chkBoxBatteryError1
            // 
            this.chkBoxBatteryError1.AutoSize = true;
            this.chkBoxBatteryError1.Location = new System.Drawing.Point(200, 51);
            this.chkBoxBatteryError1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBoxBatteryError1.Name = "chkBoxBatteryError1";
            this.chkBoxBatteryError1.Size = new System.Drawing.Size(51, 19);
            this.chkBoxBatteryError1.TabIndex = 35;
            this.chkBoxBatteryError1.Text = "Error";
            this.chkBoxBatteryError1.UseVisualStyleBackColor = true;
            // 
            // nudBatteryLevel2
            // 
            this.nudBatteryLevel2.Location = new System.Drawing.Point(146, 77);
            this.nudBatteryLevel2.Margin = new System.Windows.Forms.Padding(2);
            this.nudBatteryLevel2.Name = "nudBatteryLevel2";
            this.nudBatteryLevel2.Size = new System.Drawing.Size(48, 23);
            this.nudBatteryLevel2.TabIndex = 34;
            // 
            // nudBatteryLevel1
            // 
            this.nudBatteryLevel1.Location = new System.Drawing.Point(146, 50);
            this.nudBatteryLevel1.Margin = new System.Windows.Forms.Padding(2);
            this.nudBatteryLevel1.Name = "nudBatteryLevel1";
            this.nudBatteryLevel1.Size = new System.Drawing.Size(48, 23);
            this.nudBatteryLevel1.TabIndex = 33;
            // 
            // chkBoxBatteryErrorG
            // 
            this.chkBoxBatteryErrorG.AutoSize = true;
            this.chkBoxBatteryErrorG.Location = new System.Drawing.Point(200, 28);
            this.chkBoxBatteryErrorG.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkBoxBatteryErrorG.Name = "chkBoxBatteryErrorG";
            this.chkBoxBatteryErrorG.Size = new System.Drawing.Size(51, 19);
            this.chkBoxBatteryErrorG.TabIndex = 32;
            this.chkBoxBatteryErrorG.Text = "Error";
            this.chkBoxBatteryErrorG.UseVisualStyleBackColor = true;
            this.chkBoxBatteryErrorG.CheckedChanged += new System.EventHandler(this.chkBoxBatteryError_CheckedChanged);
            // 
            // lbBattery_1
            // 
            this.lbBattery_1.AutoSize = true;
            this.lbBattery_1.Location = new System.Drawing.Point(118, 5);
            this.lbBattery_1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBattery_1.Name = "lbBattery_1";
            this.lbBattery_1.Size = new System.Drawing.Size(101, 15);
            this.lbBattery_1.TabIndex = 31;
            this.lbBattery_1.Text = "Level Battery (%): ";
            // 
            // nudBatteryLevelG
            // 
            this.nudBatteryLevelG.Location = new System.Drawing.Point(146, 22);
            this.nudBatteryLevelG.Margin = new System.Windows.Forms.Padding(2);
            this.nudBatteryLevelG.Name = "nudBatteryLevelG";
            this.nudBatteryLevelG.Size = new System.Drawing.Size(48, 23);
            this.nudBatteryLevelG.TabIndex = 30;
            // 
            // lbBattery_2
            // 
            this.lbBattery_2.AutoSize = true;
            this.lbBattery_2.Enabled = false;
            this.lbBattery_2.Location = new System.Drawing.Point(710, 10);
            this.lbBattery_2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbBattery_2.Name = "lbBattery_2";
            this.lbBattery_2.Size = new System.Drawing.Size(96, 15);
            this.lbBattery_2.TabIndex = 29;
            this.lbBattery_2.Text = "Level Battery: 0%";
            // 
            // tpWheel
            // 
            this.tpWheel.Controls.Add(this.btnWheelOK);
            this.tpWheel.Controls.Add(this.btnStep2);
            this.tpWheel.Controls.Add(this.btnWheelDecr1);
            this.tpWheel.Controls.Add(this.label2);
            this.tpWheel.Controls.Add(this.numPeriod);
            this.tpWheel.Controls.Add(this.label1);
            this.tpWheel.Controls.Add(this.numRepeatCount);
            this.tpWheel.Controls.Add(this.btnWheelIncr1);
            this.tpWheel.Location = new System.Drawing.Point(4, 24);
            this.tpWheel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpWheel.Name = "tpWheel";
            this.tpWheel.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpWheel.Size = new System.Drawing.Size(1010, 121);
            this.tpWheel.TabIndex = 2;
            this.tpWheel.Text = "Wheel";
            this.tpWheel.UseVisualStyleBackColor = true;
            // 
            // btnWheelOK
            // 
            this.btnWheelOK.Location = new System.Drawing.Point(587, 54);
            this.btnWheelOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnWheelOK.Name = "btnWheelOK";
            this.btnWheelOK.Size = new System.Drawing.Size(104, 33);
            this.btnWheelOK.TabIndex = 46;
            this.btnWheelOK.Text = "OK";
            this.btnWheelOK.UseVisualStyleBackColor = true;
            this.btnWheelOK.Click += new System.EventHandler(this.btnWheelOK_Click);
            // 
            // btnStep2
            // 
            this.btnStep2.Location = new System.Drawing.Point(587, 16);
            this.btnStep2.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2.Name = "btnStep2";
            this.btnStep2.Size = new System.Drawing.Size(104, 33);
            this.btnStep2.TabIndex = 45;
            this.btnStep2.Text = "STEP";
            this.btnStep2.UseVisualStyleBackColor = true;
            this.btnStep2.Click += new System.EventHandler(this.btnStep2_Click);
            // 
            // btnWheelDecr1
            // 
            this.btnWheelDecr1.Location = new System.Drawing.Point(343, 20);
            this.btnWheelDecr1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnWheelDecr1.Name = "btnWheelDecr1";
            this.btnWheelDecr1.Size = new System.Drawing.Size(88, 27);
            this.btnWheelDecr1.TabIndex = 4;
            this.btnWheelDecr1.Text = "Molette -1";
            this.btnWheelDecr1.UseVisualStyleBackColor = true;
            this.btnWheelDecr1.Click += new System.EventHandler(this.btnWheelDecr1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 38);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Period (ms)";
            // 
            // numPeriod
            // 
            this.numPeriod.Location = new System.Drawing.Point(98, 36);
            this.numPeriod.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numPeriod.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numPeriod.Name = "numPeriod";
            this.numPeriod.Size = new System.Drawing.Size(140, 23);
            this.numPeriod.TabIndex = 1;
            this.numPeriod.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "RepeatCount";
            // 
            // numRepeatCount
            // 
            this.numRepeatCount.Location = new System.Drawing.Point(98, 6);
            this.numRepeatCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numRepeatCount.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numRepeatCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRepeatCount.Name = "numRepeatCount";
            this.numRepeatCount.Size = new System.Drawing.Size(140, 23);
            this.numRepeatCount.TabIndex = 1;
            this.numRepeatCount.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // btnWheelIncr1
            // 
            this.btnWheelIncr1.Location = new System.Drawing.Point(248, 20);
            this.btnWheelIncr1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnWheelIncr1.Name = "btnWheelIncr1";
            this.btnWheelIncr1.Size = new System.Drawing.Size(88, 27);
            this.btnWheelIncr1.TabIndex = 0;
            this.btnWheelIncr1.Text = "Molette + 1";
            this.btnWheelIncr1.UseVisualStyleBackColor = true;
            this.btnWheelIncr1.Click += new System.EventHandler(this.btnWheelIncr1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 15);
            this.label4.TabIndex = 47;
            this.label4.Text = "Battery Temp (°C): ";
            // 
            // FrmHWAPISimulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(1018, 149);
            this.Controls.Add(this.tCtrlOnglets);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FrmHWAPISimulator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Gekko HWAPI Simulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHWAPISimulator_FormClosing);
            this.Load += new System.EventHandler(this.FrmHWAPISimulator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudCPU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPGA_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFPGA_2)).EndInit();
            this.tCtrlOnglets.ResumeLayout(false);
            this.tPgMain.ResumeLayout(false);
            this.tPgMain.PerformLayout();
            this.tPgAdvanced.ResumeLayout(false);
            this.tPgAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTemp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTempG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBatteryLevelG)).EndInit();
            this.tpWheel.ResumeLayout(false);
            this.tpWheel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRepeatCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnSet;
        private Button btnGet;
        private System.Windows.Forms.Timer timer1;
        private CheckBox chkTimer;
        private Label lbCPU_1;
        private Label lbFPGA_1;
        private Label lbFPGA_2;
        private Label lbCPU_2;
        private Label lbFPGA_4;
        private Label lbFPGA_3;
        private NumericUpDown nudCPU;
        private CheckBox chkGPIO_2;
        private CheckBox chkGPIO_3;
        private NumericUpDown nudFPGA_1;
        private NumericUpDown nudFPGA_2;
        private Button btnScreenshot;
        private Button btnWifi;
        private TabControl tCtrlOnglets;
        private TabPage tPgMain;
        private TabPage tPgAdvanced;
        private Label lbBattery_1;
        private NumericUpDown nudBatteryLevelG;
        private Label lbBattery_2;
        private Label lbPowerType;
        private Label lbBatLife;
        private Label lbBatLvl;
        private Button btnPowerType;
        private CheckBox chkBoxBatteryErrorG;
        private Button btnStep;
        private Button btnSave;
        private Button btnMode;
        private Button btnMinus;
        private Button btnPlus;
        private Button btnCustom;
        private TabPage tpWheel;
        private Button btnWheelDecr1;
        private Label label2;
        private NumericUpDown numPeriod;
        private Label label1;
        private NumericUpDown numRepeatCount;
        private Button btnWheelIncr1;
        private Button btnWheelOK;
        private Button btnStep2;
        private Button btnPowerOff;
        private CheckBox chkBatPresent2;
        private CheckBox chkBatPresent1;
        private CheckBox chkBatPresentG;
        private NumericUpDown numTemp2;
        private NumericUpDown numTemp1;
        private NumericUpDown numTempG;
        private CheckBox chkBoxBatteryError2;
        private CheckBox chkBoxBatteryError1;
        private NumericUpDown nudBatteryLevel2;
        private NumericUpDown nudBatteryLevel1;
        private CheckBox chkCharging2;
        private CheckBox chkCharging1;
        private CheckBox chkChargingG;
        private CheckBox chkExtractible2;
        private CheckBox chkExtractible1;
        private CheckBox chkExtractibleG;
        private Button btnModeLongPress;
        private Label lblIOState;
        private Label label3;
        private Label label4;
    }
}

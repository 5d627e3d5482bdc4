using System.Windows.Forms.DataVisualization.Charting;

namespace DPGPerformanceMonitoring;

partial class FrmMain
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    System.Windows.Forms.DataVisualization.Charting.Chart chartRingBuffer;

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
        components = new System.ComponentModel.Container();
        System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
        chartRingBuffer = new System.Windows.Forms.DataVisualization.Charting.Chart();
        tmrRefresh = new System.Windows.Forms.Timer(components);
        btnGraph1 = new System.Windows.Forms.CheckBox();
        rbInterrupt2 = new System.Windows.Forms.RadioButton();
        rbInterrupt = new System.Windows.Forms.RadioButton();
        rbOffset = new System.Windows.Forms.RadioButton();
        rbData = new System.Windows.Forms.RadioButton();
        btnGraph2 = new System.Windows.Forms.CheckBox();
        label1 = new System.Windows.Forms.Label();
        numPointCount = new System.Windows.Forms.NumericUpDown();
        numPeriod = new System.Windows.Forms.NumericUpDown();
        lblPeriod = new System.Windows.Forms.Label();
        lblPeriodReal = new System.Windows.Forms.Label();
        btnOnOff = new System.Windows.Forms.CheckBox();
        btnTopMost = new System.Windows.Forms.CheckBox();
        lblTopMost = new System.Windows.Forms.Label();
        cbLockTime = new System.Windows.Forms.CheckBox();
        numLockTime = new System.Windows.Forms.NumericUpDown();
        label2 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        chartRingBufferFW = new System.Windows.Forms.DataVisualization.Charting.Chart();
        ((System.ComponentModel.ISupportInitialize)chartRingBuffer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numPointCount).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numPeriod).BeginInit();
        ((System.ComponentModel.ISupportInitialize)numLockTime).BeginInit();
        ((System.ComponentModel.ISupportInitialize)chartRingBufferFW).BeginInit();
        SuspendLayout();
        // 
        // chartRingBuffer
        // 
        chartRingBuffer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        chartArea1.AxisY.Title = "Mo";
        chartArea1.Name = "ChartArea1";
        chartRingBuffer.ChartAreas.Add(chartArea1);
        legend1.Name = "Legend1";
        chartRingBuffer.Legends.Add(legend1);
        chartRingBuffer.Location = new System.Drawing.Point(13, 91);
        chartRingBuffer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        chartRingBuffer.Name = "chartRingBuffer";
        series1.ChartArea = "ChartArea1";
        series1.Legend = "Legend1";
        series1.Name = "Series1";
        chartRingBuffer.Series.Add(series1);
        chartRingBuffer.Size = new System.Drawing.Size(384, 365);
        chartRingBuffer.TabIndex = 5;
        chartRingBuffer.Text = "chart1";
        // 
        // tmrRefresh
        // 
        tmrRefresh.Interval = 50;
        tmrRefresh.Tick += tmrRefresh_Tick;
        // 
        // btnGraph1
        // 
        btnGraph1.Appearance = System.Windows.Forms.Appearance.Button;
        btnGraph1.AutoSize = true;
        btnGraph1.Checked = true;
        btnGraph1.CheckState = System.Windows.Forms.CheckState.Checked;
        btnGraph1.Location = new System.Drawing.Point(18, 51);
        btnGraph1.Name = "btnGraph1";
        btnGraph1.Size = new System.Drawing.Size(42, 30);
        btnGraph1.TabIndex = 15;
        btnGraph1.Text = "ON";
        btnGraph1.UseVisualStyleBackColor = true;
        btnGraph1.CheckedChanged += btnGraph1_CheckedChanged;
        // 
        // rbInterrupt2
        // 
        rbInterrupt2.AutoSize = true;
        rbInterrupt2.Location = new System.Drawing.Point(786, 60);
        rbInterrupt2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        rbInterrupt2.Name = "rbInterrupt2";
        rbInterrupt2.Size = new System.Drawing.Size(130, 24);
        rbInterrupt2.TabIndex = 20;
        rbInterrupt2.Text = "Interruptions 2";
        rbInterrupt2.UseVisualStyleBackColor = true;
        rbInterrupt2.CheckedChanged += rbInterrupt2_CheckedChanged;
        // 
        // rbInterrupt
        // 
        rbInterrupt.AutoSize = true;
        rbInterrupt.Location = new System.Drawing.Point(661, 59);
        rbInterrupt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        rbInterrupt.Name = "rbInterrupt";
        rbInterrupt.Size = new System.Drawing.Size(117, 24);
        rbInterrupt.TabIndex = 19;
        rbInterrupt.Text = "Interruptions";
        rbInterrupt.UseVisualStyleBackColor = true;
        rbInterrupt.CheckedChanged += rbInterrupt_CheckedChanged;
        // 
        // rbOffset
        // 
        rbOffset.AutoSize = true;
        rbOffset.Location = new System.Drawing.Point(565, 59);
        rbOffset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        rbOffset.Name = "rbOffset";
        rbOffset.Size = new System.Drawing.Size(79, 24);
        rbOffset.TabIndex = 18;
        rbOffset.Text = "Offsets";
        rbOffset.UseVisualStyleBackColor = true;
        rbOffset.CheckedChanged += rbOffset_CheckedChanged;
        // 
        // rbData
        // 
        rbData.AutoSize = true;
        rbData.Checked = true;
        rbData.Location = new System.Drawing.Point(411, 57);
        rbData.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        rbData.Name = "rbData";
        rbData.Size = new System.Drawing.Size(133, 24);
        rbData.TabIndex = 17;
        rbData.TabStop = true;
        rbData.Text = "Data produced";
        rbData.UseVisualStyleBackColor = true;
        rbData.CheckedChanged += rbData_CheckedChanged;
        // 
        // btnGraph2
        // 
        btnGraph2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        btnGraph2.Appearance = System.Windows.Forms.Appearance.Button;
        btnGraph2.AutoSize = true;
        btnGraph2.Checked = true;
        btnGraph2.CheckState = System.Windows.Forms.CheckState.Checked;
        btnGraph2.Location = new System.Drawing.Point(1015, 53);
        btnGraph2.Name = "btnGraph2";
        btnGraph2.Size = new System.Drawing.Size(42, 30);
        btnGraph2.TabIndex = 16;
        btnGraph2.Text = "ON";
        btnGraph2.UseVisualStyleBackColor = true;
        btnGraph2.CheckedChanged += btnGraph2_CheckedChanged;
        // 
        // label1
        // 
        label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(1024, 14);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(32, 20);
        label1.TabIndex = 14;
        label1.Text = "Pts";
        // 
        // numPointCount
        // 
        numPointCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        numPointCount.Increment = new decimal(new int[] { 100, 0, 0, 0 });
        numPointCount.Location = new System.Drawing.Point(901, 12);
        numPointCount.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
        numPointCount.Minimum = new decimal(new int[] { 200, 0, 0, 0 });
        numPointCount.Name = "numPointCount";
        numPointCount.Size = new System.Drawing.Size(120, 26);
        numPointCount.TabIndex = 13;
        numPointCount.Value = new decimal(new int[] { 200, 0, 0, 0 });
        // 
        // numPeriod
        // 
        numPeriod.Location = new System.Drawing.Point(76, 12);
        numPeriod.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        numPeriod.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
        numPeriod.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numPeriod.Name = "numPeriod";
        numPeriod.Size = new System.Drawing.Size(132, 26);
        numPeriod.TabIndex = 9;
        numPeriod.ThousandsSeparator = true;
        numPeriod.Value = new decimal(new int[] { 15, 0, 0, 0 });
        numPeriod.ValueChanged += numPeriod_ValueChanged;
        // 
        // lblPeriod
        // 
        lblPeriod.AutoSize = true;
        lblPeriod.Location = new System.Drawing.Point(218, 15);
        lblPeriod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblPeriod.Name = "lblPeriod";
        lblPeriod.Size = new System.Drawing.Size(30, 20);
        lblPeriod.TabIndex = 10;
        lblPeriod.Text = "ms";
        // 
        // lblPeriodReal
        // 
        lblPeriodReal.AutoSize = true;
        lblPeriodReal.Location = new System.Drawing.Point(298, 17);
        lblPeriodReal.Name = "lblPeriodReal";
        lblPeriodReal.Size = new System.Drawing.Size(0, 20);
        lblPeriodReal.TabIndex = 11;
        // 
        // btnOnOff
        // 
        btnOnOff.Appearance = System.Windows.Forms.Appearance.Button;
        btnOnOff.AutoSize = true;
        btnOnOff.Checked = true;
        btnOnOff.CheckState = System.Windows.Forms.CheckState.Checked;
        btnOnOff.Location = new System.Drawing.Point(18, 9);
        btnOnOff.Name = "btnOnOff";
        btnOnOff.Size = new System.Drawing.Size(42, 30);
        btnOnOff.TabIndex = 12;
        btnOnOff.Text = "ON";
        btnOnOff.UseVisualStyleBackColor = true;
        btnOnOff.CheckedChanged += checkBox1_CheckedChanged;
        // 
        // btnTopMost
        // 
        btnTopMost.Appearance = System.Windows.Forms.Appearance.Button;
        btnTopMost.AutoSize = true;
        btnTopMost.Checked = true;
        btnTopMost.CheckState = System.Windows.Forms.CheckState.Checked;
        btnTopMost.Location = new System.Drawing.Point(376, 10);
        btnTopMost.Name = "btnTopMost";
        btnTopMost.Size = new System.Drawing.Size(42, 30);
        btnTopMost.TabIndex = 13;
        btnTopMost.Text = "ON";
        btnTopMost.UseVisualStyleBackColor = true;
        btnTopMost.CheckedChanged += btnTopMost_CheckedChanged;
        // 
        // lblTopMost
        // 
        lblTopMost.AutoSize = true;
        lblTopMost.Location = new System.Drawing.Point(266, 14);
        lblTopMost.Name = "lblTopMost";
        lblTopMost.Size = new System.Drawing.Size(104, 20);
        lblTopMost.TabIndex = 14;
        lblTopMost.Text = "Always visible";
        // 
        // cbLockTime
        // 
        cbLockTime.Appearance = System.Windows.Forms.Appearance.Button;
        cbLockTime.AutoSize = true;
        cbLockTime.Location = new System.Drawing.Point(537, 8);
        cbLockTime.Margin = new System.Windows.Forms.Padding(8);
        cbLockTime.Name = "cbLockTime";
        cbLockTime.Size = new System.Drawing.Size(51, 30);
        cbLockTime.TabIndex = 12;
        cbLockTime.Text = "OFF";
        cbLockTime.UseVisualStyleBackColor = true;
        cbLockTime.CheckedChanged += cbLockTime_CheckedChanged;
        // 
        // numLockTime
        // 
        numLockTime.Location = new System.Drawing.Point(590, 11);
        numLockTime.Margin = new System.Windows.Forms.Padding(12, 11, 12, 11);
        numLockTime.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
        numLockTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numLockTime.Name = "numLockTime";
        numLockTime.Size = new System.Drawing.Size(100, 26);
        numLockTime.TabIndex = 9;
        numLockTime.ThousandsSeparator = true;
        numLockTime.Value = new decimal(new int[] { 3000, 0, 0, 0 });
        numLockTime.ValueChanged += numLockTime_ValueChanged;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(2014, 37);
        label2.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(30, 20);
        label2.TabIndex = 10;
        label2.Text = "ms";
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(692, 15);
        label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(30, 20);
        label3.TabIndex = 15;
        label3.Text = "ms";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(441, 14);
        label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(84, 20);
        label4.TabIndex = 16;
        label4.Text = "SlowDown";
        // 
        // chartRingBufferFW
        // 
        chartRingBufferFW.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        chartArea2.Name = "ChartArea1";
        chartRingBufferFW.ChartAreas.Add(chartArea2);
        legend2.Name = "Legend1";
        chartRingBufferFW.Legends.Add(legend2);
        chartRingBufferFW.Location = new System.Drawing.Point(405, 91);
        chartRingBufferFW.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
        chartRingBufferFW.Name = "chartRingBufferFW";
        series2.ChartArea = "ChartArea1";
        series2.Legend = "Legend1";
        series2.Name = "Series1";
        chartRingBufferFW.Series.Add(series2);
        chartRingBufferFW.Size = new System.Drawing.Size(652, 365);
        chartRingBufferFW.TabIndex = 6;
        chartRingBufferFW.Text = "chart1";
        // 
        // FrmMain
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1069, 470);
        Controls.Add(btnGraph2);
        Controls.Add(rbInterrupt2);
        Controls.Add(btnGraph1);
        Controls.Add(rbInterrupt);
        Controls.Add(label4);
        Controls.Add(rbOffset);
        Controls.Add(chartRingBuffer);
        Controls.Add(rbData);
        Controls.Add(label3);
        Controls.Add(lblTopMost);
        Controls.Add(btnTopMost);
        Controls.Add(cbLockTime);
        Controls.Add(chartRingBufferFW);
        Controls.Add(btnOnOff);
        Controls.Add(label1);
        Controls.Add(lblPeriodReal);
        Controls.Add(numPointCount);
        Controls.Add(label2);
        Controls.Add(lblPeriod);
        Controls.Add(numLockTime);
        Controls.Add(numPeriod);
        Name = "FrmMain";
        Text = "DPG Performance Monitoring";
        FormClosing += Form1_FormClosing;
        Load += Form1_Load;
        ((System.ComponentModel.ISupportInitialize)chartRingBuffer).EndInit();
        ((System.ComponentModel.ISupportInitialize)numPointCount).EndInit();
        ((System.ComponentModel.ISupportInitialize)numPeriod).EndInit();
        ((System.ComponentModel.ISupportInitialize)numLockTime).EndInit();
        ((System.ComponentModel.ISupportInitialize)chartRingBufferFW).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Timer tmrRefresh;
    private System.Windows.Forms.NumericUpDown numPeriod;
    private Label lblPeriod;
    private Label lblPeriodReal;
    private CheckBox btnOnOff;
    private NumericUpDown numPointCount;
    private Label label1;
    private CheckBox btnGraph1;
    private CheckBox btnGraph2;
    private RadioButton rbInterrupt;
    private RadioButton rbOffset;
    private RadioButton rbData;
    private RadioButton rbInterrupt2;
    private CheckBox btnTopMost;
    private Label lblTopMost;
    private CheckBox cbLockTime;
    private NumericUpDown numLockTime;
    private Label label2;
    private Label label3;
    private Label label4;
    Chart chartRingBufferFW;
}

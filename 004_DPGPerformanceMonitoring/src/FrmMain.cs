/*
 * Polls a DPG2MonApi instance on a WinForms timer and charts ring-buffer counters in two charts.
 * Each tick, refreshData reads every counter into one RingBufferMonitoringData snapshot, and that
 * snapshot feeds both graphs. The left chart is rebuilt from scratch each tick, so it shows only
 * the latest values. The right chart appends one point per series and trims old points, so it
 * keeps a rolling history; the radio buttons choose which of its eight series are visible. The API
 * is started on Load and stopped on FormClosing, and the lock-time controls forward their value to
 * it.
 */
using System.Windows.Forms;

namespace DPGPerformanceMonitoring;

public partial class FrmMain : Form
{
    /// <summary>
    /// Number of timer ticks averaged for the measured period shown in lblPeriodReal.
    /// </summary>
    long windowSize = 20;
    long windowIdx;
    /// <summary>
    /// Stopwatch timestamps at the start and end of the current measurement window.
    /// </summary>
    long t0;
    long t1;

    DPG2MonApi dpg;
    /// <summary>
    /// Immutable-in-practice snapshot of one poll: host-side offsets and size, the derived free
    /// space, and the FW counters.
    /// </summary>
    class RingBufferMonitoringData
    {
        uint readOffset;
        uint writeOffset;
        uint size;
        uint freeSize;

        uint sizeFW; 
        uint producedFW; 
        uint readOffsetFW;
        uint frameCountFW;
        uint interruptCountFW;
        uint interruptAckCountFW;

        public RingBufferMonitoringData(
                uint readOffset, 
                uint writeOffset,
                uint size,

                uint sizeFW, 
                uint producedFW, 
                uint readOffsetFW,
                uint frameCountFW,
                uint interruptCountFW,
                uint interruptAckCountFW)
        {
            ReadOffset  = readOffset;
            WriteOffset = writeOffset;
            Size        = size;
            // Free space for a circular buffer. With read 100, write 300 and size 1000 this gives
            // 1000-(300-100)=800; with read 300 and write 100 it gives 200; equal offsets count
            // the whole buffer as free.
            FreeSize    = (readOffset <= writeOffset ) ? size-(writeOffset - readOffset) : (readOffset - writeOffset);

            SizeFW = sizeFW;
            ProducedFW = producedFW;
            ReadOffsetFW = readOffsetFW;
            FrameCountFW = frameCountFW;
            InterruptCountFW = interruptCountFW;
            InterruptAckCountFW = interruptAckCountFW;
        }

        public uint ReadOffset { get => readOffset; set => readOffset = value; }
        public uint WriteOffset { get => writeOffset; set => writeOffset = value; }
        public uint Size { get => size; set => size = value; }
        public uint FreeSize { get => freeSize; set => freeSize = value; }

        public uint SizeFW { get => sizeFW; set => sizeFW = value; }
        public uint ProducedFW { get => producedFW; set => producedFW = value; }
        public uint ReadOffsetFW { get => readOffsetFW; set => readOffsetFW = value; }
        public uint FrameCountFW { get => frameCountFW; set => frameCountFW = value; }
        public uint InterruptCountFW { get => interruptCountFW; set => interruptCountFW = value; }
        public uint InterruptAckCountFW { get => interruptAckCountFW; set => interruptAckCountFW = value; }
    }


    public FrmMain()
    {
        InitializeComponent();

        // dpg must exist before switchLockTimeOnOff, which calls LockMonitoring.
        dpg = new DPG2MonApi();
        tmrRefresh.Interval = (int)numPeriod.Value;
        // initializeGraph must run before updateChartOffsetVisibility, because that method indexes
        // Series[0] to Series[7] of the FW chart.
        initializeGraph();
        updateChartOffsetVisibility();
        switchGraphOnOff(btnGraph1);
        switchGraphOnOff(btnGraph2);
        // switchOnOff toggles tmrRefresh.Enabled instead of copying Checked. The timer starts
        // disabled and btnOnOff starts checked, so this call starts it, and each later
        // CheckedChanged keeps the two in step.
        switchOnOff();
        switchTopMost();
        switchLockTimeOnOff();
    }
    RingBufferMonitoringData refreshData()
    {
        // Argument order must match the constructor parameters, since all of them are uint and a
        // swap would compile.
        return new RingBufferMonitoringData(dpg.GetRingBufferReadOffset(), dpg.GetRingBufferWriteOffset(), dpg.GetRingBufferSize(),
            dpg.GetRingBufferFWSize(), dpg.GetRingBufferFWProduced(), dpg.GetRingBufferFWReadOffset(), dpg.GetRingBufferFWFrameCount(),
            dpg.GetRingBufferFWInterruptCount(), dpg.GetRingBufferFWInterruptAckCount());
    }
    void doRefresh()
    {
        // The API is not queried at all when both graphs are switched off.
        if (btnGraph1.Checked || btnGraph2.Checked)
        {
            RingBufferMonitoringData data = refreshData();

            if (btnGraph1.Checked)
            {
                doRefreshGraph1(data);
            }

            if (btnGraph2.Checked)
            {
                doRefreshGraph2(data);
            }
        }
    }
    void initializeGraph()
    {
        // Replaces the designer's Series1 with eight series in a fixed order; doRefreshGraph2 and
        // updateChartOffsetVisibility address them by this index.
        chartRingBufferFW.Series.Clear();
        chartRingBufferFW.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.EarthTones;

        chartRingBufferFW.Titles.Add("Ring buffer FW monitoring");
        chartRingBufferFW.ResetAutoValues();

        string[] seriesName = { "Size", "Produced", "Offset R",
            "FrameCount", "Interrupt", "InterruptAck",
            "Ratio FrameCount / Interrupt", "Interrupt not acked" };

        for (int chartIdx = 0; chartIdx < seriesName.Length; chartIdx++)
        {
            var series = chartRingBufferFW.Series.Add(seriesName[chartIdx]);
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            // Each series is seeded with one zero point.
            series.Points.Add(0);
            series.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            series.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            series.IsXValueIndexed = false;
        }
    }
    void doRefreshGraph1(in RingBufferMonitoringData data)
    {
        // All series are cleared and recreated every tick, so this chart holds one point per
        // series and no history.
        string[] seriesName = { "Size", "Free", "Offset W", "Offset R" };
        var seriesValue = new uint[] { data.Size, data.FreeSize, data.WriteOffset, data.ReadOffset };

        chartRingBuffer.SuspendLayout();

        chartRingBuffer.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.EarthTones;
        chartRingBuffer.Series.Clear();
        for (int chartIdx = 0; chartIdx < seriesName.Length; chartIdx++)
        {
            var series = chartRingBuffer.Series.Add(seriesName[chartIdx]);
            // Integer division to millions, which matches the axis title set in the designer:
            // 2,500,000 shows as 2, and anything under 1,000,000 shows as 0.
            series.Points.Add(seriesValue[chartIdx] / 1000000);
        }
        chartRingBuffer.ChartAreas[0].RecalculateAxesScale();

        chartRingBuffer.ResumeLayout();
    }
    void doRefreshGraph2(in RingBufferMonitoringData data)
    {
        // Order must match seriesName in initializeGraph. The first three values are scaled to
        // millions; the counters are not.
        var seriesValue = new uint[] { 
            data.SizeFW / 1000000, 
            data.ProducedFW / 1000000, 
            data.ReadOffsetFW / 1000000,
            data.FrameCountFW, 
            data.InterruptCountFW, 
            data.InterruptAckCountFW,
            (data.InterruptCountFW == 0) ? 0u : (uint)((double)data.FrameCountFW / data.InterruptCountFW * 10.0),
            (data.InterruptCountFW < data.InterruptAckCountFW) ? 0u : (data.InterruptCountFW - data.InterruptAckCountFW)
        };


        chartRingBufferFW.SuspendLayout();

        for (int chartIdx = 0; chartIdx < seriesValue.Length; chartIdx++)
        {
            var series = chartRingBufferFW.Series[chartIdx];
            // Points are added to hidden series too, so their history is already there when a
            // radio button makes them visible.
            series.Points.AddY(seriesValue[chartIdx]);

            // Keeps at most numPointCount points (200 to 5000), dropping the oldest first.
            // Lowering the limit removes the surplus in one go on the next tick.
            while (series.Points.Count > numPointCount.Value)
            {
                series.Points.RemoveAt(0);
            }
        }

        chartRingBufferFW.ChartAreas[0].RecalculateAxesScale();

        chartRingBufferFW.ResumeLayout();
    }

    void tmrRefresh_Tick(object sender, EventArgs e)
    {

        // Every windowSize ticks, shows the average real tick spacing: 20 ticks spanning 320 ms of
        // Stopwatch time display as 16.00 ms.
        if (windowIdx % windowSize == 0)
        {
            t1 = System.Diagnostics.Stopwatch.GetTimestamp();
            var p = (double)(t1 - t0) / (double)(System.Diagnostics.Stopwatch.Frequency) * 1e3 / windowSize;
            lblPeriodReal.Text = String.Format("{0:F2} ms", p);
            t0 = t1;
        }
        windowIdx++;

        doRefresh();
    }

    private void numPeriod_ValueChanged(object sender, EventArgs e)
    {
        // Timer interval in milliseconds, limited by the control to 1 to 5000.
        tmrRefresh.Interval = (int)numPeriod.Value;
    }

    private void Form1_Load(object sender, EventArgs e)
    {
        // A failed start only shows a message; the form and its timer keep running.
        if(!dpg.Start())
        {
            MessageBox.Show("Start failed !");
        }
    }

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (!dpg.Stop())
        {
            MessageBox.Show("Stop failed !");
        }
    }

    private void checkBox1_CheckedChanged(object sender, EventArgs e)
    {
        switchOnOff();
    }
    void switchOnOff()
    {
        btnOnOff.Text = btnOnOff.Checked ? "ON" : "OFF";
        btnOnOff.BackColor = btnOnOff.Checked ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightCoral;
        tmrRefresh.Enabled = !tmrRefresh.Enabled;
    }
    void switchLockTimeOnOff()
    {
        cbLockTime.Text = cbLockTime.Checked ? "ON" : "OFF";
        cbLockTime.BackColor = cbLockTime.Checked ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightCoral;

        // The lock time in ms is sent when the button is on, and 0 when it is off.
        if (cbLockTime.Checked)
        {
            dpg.LockMonitoring((uint)numLockTime.Value);
        }
        else
        {
            dpg.LockMonitoring(0);
        }
    }
    void switchGraphOnOff(CheckBox btn)
    {
        btn.Text = btn.Checked ? "ON" : "OFF";
        btn.BackColor = btn.Checked ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightCoral;
    }

    private void btnGraph1_CheckedChanged(object sender, EventArgs e)
    {
        switchGraphOnOff(btnGraph1);
    }

    private void btnGraph2_CheckedChanged(object sender, EventArgs e)
    {
        switchGraphOnOff(btnGraph2);
    }

    private void rbData_CheckedChanged(object sender, EventArgs e)
    {
        updateChartOffsetVisibility();
    }

    private void rbOffset_CheckedChanged(object sender, EventArgs e)
    {
        updateChartOffsetVisibility();
    }

    private void rbInterrupt_CheckedChanged(object sender, EventArgs e)
    {
        updateChartOffsetVisibility();
    }
    private void rbInterrupt2_CheckedChanged(object sender, EventArgs e)
    {
        updateChartOffsetVisibility();
    }

    /// <summary>
    /// Visible sets: Data shows Size and Produced; Offsets also shows Offset R; Interruptions shows
    /// FrameCount, Interrupt and InterruptAck; Interruptions 2 shows the ratio and the not-acked
    /// count. A radio switch fires CheckedChanged on both buttons, so this runs twice with the same
    /// result.
    /// </summary>
    void updateChartOffsetVisibility()
    {
        if(rbData.Checked)
        {
            chartRingBufferFW.Series[0].Enabled = true;
            chartRingBufferFW.Series[1].Enabled = true;
            chartRingBufferFW.Series[2].Enabled = false;
            chartRingBufferFW.Series[3].Enabled = false;
            chartRingBufferFW.Series[4].Enabled = false;
            chartRingBufferFW.Series[5].Enabled = false;
            chartRingBufferFW.Series[6].Enabled = false;
            chartRingBufferFW.Series[7].Enabled = false;
        } else
        if (rbOffset.Checked)
        {
            chartRingBufferFW.Series[0].Enabled = true;
            chartRingBufferFW.Series[1].Enabled = true;
            chartRingBufferFW.Series[2].Enabled = true;
            chartRingBufferFW.Series[3].Enabled = false;
            chartRingBufferFW.Series[4].Enabled = false;
            chartRingBufferFW.Series[5].Enabled = false;
            chartRingBufferFW.Series[6].Enabled = false;
            chartRingBufferFW.Series[7].Enabled = false;
        }
        else
        if (rbInterrupt.Checked)
        {
            chartRingBufferFW.Series[0].Enabled = false;
            chartRingBufferFW.Series[1].Enabled = false;
            chartRingBufferFW.Series[2].Enabled = false;
            chartRingBufferFW.Series[3].Enabled = true;
            chartRingBufferFW.Series[4].Enabled = true;
            chartRingBufferFW.Series[5].Enabled = true;
            chartRingBufferFW.Series[6].Enabled = false;
            chartRingBufferFW.Series[7].Enabled = false;
        }
        else
        if (rbInterrupt2.Checked)
        {
            chartRingBufferFW.Series[0].Enabled = false;
            chartRingBufferFW.Series[1].Enabled = false;
            chartRingBufferFW.Series[2].Enabled = false;
            chartRingBufferFW.Series[3].Enabled = false;
            chartRingBufferFW.Series[4].Enabled = false;
            chartRingBufferFW.Series[5].Enabled = false;
            chartRingBufferFW.Series[6].Enabled = true;
            chartRingBufferFW.Series[7].Enabled = true;
        }
    }

    void switchTopMost()
    {
        btnTopMost.Text = btnTopMost.Checked ? "ON" : "OFF";
        btnTopMost.BackColor = btnTopMost.Checked ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightCoral;

        // Keeps the window above other windows while the button is checked.
        this.TopMost = btnTopMost.Checked;
    }

    private void btnTopMost_CheckedChanged(object sender, EventArgs e)
    {
        switchTopMost();
    }

    private void cbLockTime_CheckedChanged(object sender, EventArgs e)
    {
        switchLockTimeOnOff();
    }

    private void numLockTime_ValueChanged(object sender, EventArgs e)
    {
        // If the button state already matches a non-zero value, the new value is sent straight
        // away. Otherwise the button's Checked is changed, and its CheckedChanged handler sends
        // the value through switchLockTimeOnOff. For example, with lock off, changing 3000 to 3100
        // turns lock on and sends 3100.
        if (cbLockTime.Checked == (numLockTime.Value != 0))
        {
            dpg.LockMonitoring((uint)numLockTime.Value);
        }
        else
        {
            cbLockTime.Checked = (numLockTime.Value != 0);
        }
    }
}

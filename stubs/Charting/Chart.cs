// Stand-in for System.Windows.Forms.DataVisualization.Charting (the .NET Framework chart control),
// whose Mono build throws NotImplementedException on every collection Add. It holds only the members
// that 004_DPGPerformanceMonitoring's FrmMain uses: it keeps the chart areas, legends, titles, series
// and their points, and paints each enabled series in its area (columns for the default chart type,
// a line for FastLine), with the titles and a legend of the series names, scaled to the values.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette { None, EarthTones }
    public enum SeriesChartType { Column, FastLine }
    public enum AxisType { Primary, Secondary }
    public enum ChartValueType { Auto, Int32 }

    /// <summary>A collection that tells its chart of every change, so that the chart repaints.</summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        internal Action Changed = delegate { };

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea> { }
    public class LegendCollection : ChartElementCollection<Legend> { }

    public class TitleCollection : ChartElementCollection<Title>
    {
        public Title Add(string text)
        {
            var title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Changed = Changed;
            base.InsertItem(index, item);
        }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        public DataPoint Add(params double[] y)
        {
            var point = new DataPoint { YValues = y };
            Add(point);
            return point;
        }

        public int AddY(double y)
        {
            Add(y);
            return Count - 1;
        }
    }

    public class DataPoint
    {
        public double[] YValues { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Axis AxisY { get; } = new Axis();

        /// <summary>The scale is worked out from the values on every paint.</summary>
        public void RecalculateAxesScale() { }
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class Title
    {
        public string Text { get; set; } = "";
    }

    public class Series
    {
        internal Action Changed = delegate { };
        bool enabled = true;

        public Series()
        {
            Points.Changed = () => Changed();
        }

        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; }
        /// <summary>
        /// Stored but not read: every series in an area is scaled on one shared axis, whereas the
        /// .NET chart plots a Secondary series against the area's secondary Y axis.
        /// </summary>
        public AxisType YAxisType { get; set; }
        public ChartValueType YValueType { get; set; }
        public bool IsXValueIndexed { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();

        public bool Enabled
        {
            get => enabled;
            set { enabled = value; Changed(); }
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] earthTones = { Color.FromArgb(255, 128, 0), Color.DarkGoldenrod, Color.FromArgb(192, 64, 0),
            Color.OliveDrab, Color.Peru, Color.FromArgb(192, 192, 0), Color.ForestGreen, Color.Chocolate };

        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            ChartAreas.Changed = Legends.Changed = Titles.Changed = Series.Changed = Invalidate;
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        /// <summary>
        /// Stored but not read: colorOf always takes the earth-tone colors by series index, whereas
        /// the .NET chart colors series from the chosen palette.
        /// </summary>
        public ChartColorPalette Palette { get; set; }

        /// <summary>Nothing is computed ahead of a paint, so there is nothing to reset.</summary>
        public void ResetAutoValues() { }

        public void BeginInit() { }
        public void EndInit() { }

        Color colorOf(Series series)
        {
            return earthTones[Series.IndexOf(series) % earthTones.Length];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            RectangleF box = ClientRectangle;
            box.Inflate(-4, -4);

            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text, Font);
                g.DrawString(title.Text, Font, Brushes.Black, box.Left + (box.Width - size.Width) / 2, box.Top);
                box.Y += size.Height;
                box.Height -= size.Height;
            }

            List<Series> shown = Series.Where(s => s.Enabled).ToList();
            if (Legends.Count > 0 && shown.Count > 0)
            {
                float width = shown.Max(s => g.MeasureString(s.Name, Font).Width) + 20;
                float y = box.Top + 10;
                foreach (Series series in shown)
                {
                    using (var brush = new SolidBrush(colorOf(series)))
                    {
                        g.FillRectangle(brush, box.Right - width, y + 2, 10, 10);
                    }
                    g.DrawString(series.Name, Font, Brushes.Black, box.Right - width + 14, y);
                    y += Font.Height + 2;
                }
                box.Width -= width + 4;
            }

            // The areas share the rest from top to bottom; a series that names no area goes in the first.
            float height = box.Height / Math.Max(1, ChartAreas.Count);
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                ChartArea area = ChartAreas[i];
                List<Series> inArea = shown.Where(s => s.ChartArea == area.Name
                    || (i == 0 && !ChartAreas.Any(a => a.Name == s.ChartArea))).ToList();
                paintArea(g, area, new RectangleF(box.Left, box.Top + i * height, box.Width, height), inArea);
            }
        }

        void paintArea(Graphics g, ChartArea area, RectangleF box, List<Series> seriesList)
        {
            List<double> values = seriesList.SelectMany(s => s.Points).Select(p => p.YValues[0]).ToList();
            double min = Math.Min(0, values.DefaultIfEmpty(0).Min());
            double max = Math.Max(0, values.DefaultIfEmpty(0).Max());
            if (max == min)
            {
                max = min + 1;
            }
            string maxText = max.ToString("G6");
            string minText = min.ToString("G6");
            float labelWidth = Math.Max(g.MeasureString(maxText, Font).Width, g.MeasureString(minText, Font).Width);

            g.DrawString(area.AxisY.Title, Font, Brushes.Black, box.Left, box.Top);
            var plot = new RectangleF(box.Left + labelWidth + 4, box.Top + Font.Height, box.Width - labelWidth - 8, box.Height - Font.Height * 2);
            if (plot.Width < 1 || plot.Height < 1)
            {
                return;
            }
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            g.DrawString(maxText, Font, Brushes.Black, box.Left, plot.Top);
            g.DrawString(minText, Font, Brushes.Black, box.Left, plot.Bottom - Font.Height);

            Func<double, float> yOf = v => plot.Bottom - (float)((v - min) / (max - min) * plot.Height);
            int slots = Math.Max(1, seriesList.Select(s => s.Points.Count).DefaultIfEmpty(0).Max());
            List<Series> columns = seriesList.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            foreach (Series series in seriesList)
            {
                Color color = colorOf(series);
                if (series.ChartType == SeriesChartType.FastLine)
                {
                    if (series.Points.Count > 1)
                    {
                        PointF[] line = series.Points.Select((p, i) => new PointF(plot.Left + plot.Width * i / (slots - 1), yOf(p.YValues[0]))).ToArray();
                        using (var pen = new Pen(color, 2))
                        {
                            g.DrawLines(pen, line);
                        }
                    }
                }
                else
                {
                    float slotWidth = plot.Width / slots;
                    float columnWidth = slotWidth * 0.8f / columns.Count;
                    float zero = yOf(0);
                    using (var brush = new SolidBrush(color))
                    {
                        for (int i = 0; i < series.Points.Count; i++)
                        {
                            float x = plot.Left + slotWidth * (i + 0.1f) + columnWidth * columns.IndexOf(series);
                            float y = yOf(series.Points[i].YValues[0]);
                            g.FillRectangle(brush, x, Math.Min(y, zero), columnWidth, Math.Abs(zero - y));
                        }
                    }
                }
            }
        }
    }
}

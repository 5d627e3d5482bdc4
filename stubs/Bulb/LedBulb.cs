// Stand-in for the outside Bulb library's LedBulb control: a round LED that is lit in its Color
// when On, and shown dark otherwise.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Bulb
{
    public class LedBulb : Control
    {
        private Color color = Color.LimeGreen;
        private bool on = true;

        public LedBulb()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Invalidate(); }
        }

        public bool On
        {
            get { return on; }
            set { on = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int diameter = System.Math.Min(Width, Height) - 2;
            Color fill = on ? color : ControlPaint.Dark(color, 0.5f);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(fill))
            using (Pen pen = new Pen(ControlPaint.Dark(fill)))
            {
                e.Graphics.FillEllipse(brush, 1, 1, diameter, diameter);
                e.Graphics.DrawEllipse(pen, 1, 1, diameter, diameter);
            }
        }
    }
}

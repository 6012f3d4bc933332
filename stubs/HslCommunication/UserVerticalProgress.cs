// Stand-in for HslCommunication.Controls.UserVerticalProgress: a vertical bar filled from the
// bottom by Value against Max.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HslCommunication.Controls
{
    public class UserVerticalProgress : Control
    {
        private int max = 100;
        private int value;

        public UserVerticalProgress()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Max
        {
            get { return max; }
            set { max = value; Invalidate(); }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            double part = max > 0 ? Math.Max(0, Math.Min(1.0, (double)value / max)) : 0;
            int h = (int)(r.Height * part);
            e.Graphics.FillRectangle(Brushes.DodgerBlue, r.X, r.Bottom - h, r.Width, h);
            e.Graphics.DrawRectangle(Pens.DimGray, r);
        }
    }
}

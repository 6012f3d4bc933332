// Stand-in for wyDay.Controls.SplitButton: a button whose right-hand split part drops down
// SplitMenuStrip below the button; a click on the rest of the button is an ordinary Click.
using System.Drawing;
using System.Windows.Forms;

namespace wyDay.Controls
{
    public class SplitButton : Button
    {
        private const int SplitWidth = 18;

        public ContextMenuStrip SplitMenuStrip { get; set; }

        private bool InSplit(Point p)
        {
            return SplitMenuStrip != null && p.X >= Width - SplitWidth;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && InSplit(e.Location))
                SplitMenuStrip.Show(this, new Point(0, Height));
            else
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Left && InSplit(e.Location)))
                base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SplitMenuStrip == null) return;
            int x = Width - SplitWidth;
            e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
            int cx = x + SplitWidth / 2, cy = Height / 2;
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
        }
    }
}

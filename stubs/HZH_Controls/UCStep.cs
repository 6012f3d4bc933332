// Stand-in for HZH_Controls' UCStep: a step bar that draws numbered circles joined by lines with the
// step captions under them, marks the steps up to StepIndex, and keeps each step's rectangle in
// LstCacheRect so a click can be mapped to its step.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    public class UCStep : UserControl
    {
        private string[] steps = new string[0];
        private int stepIndex;

        public UCStep()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public string[] Steps { get => steps; set { steps = value ?? new string[0]; Invalidate(); } }
        public int StepIndex { get => stepIndex; set { stepIndex = value; Invalidate(); } }
        public int StepWidth { get; set; } = 35;
        public int LineWidth { get; set; } = 2;
        public Color StepBackColor { get; set; } = Color.Gray;
        public Color StepForeColor { get; set; } = Color.Blue;
        public Color StepFontColor { get; set; } = Color.White;
        public Image ImgCompleted { get; set; }
        public List<Rectangle> LstCacheRect { get; set; } = new List<Rectangle>();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LstCacheRect == null) LstCacheRect = new List<Rectangle>();
            LstCacheRect.Clear();
            if (steps.Length == 0) return;
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int slot = Width / steps.Length;
            var center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            var top = new StringFormat { Alignment = StringAlignment.Center };
            for (int i = 0; i < steps.Length; i++)
            {
                Color color = i <= stepIndex ? StepForeColor : StepBackColor;
                var circle = new Rectangle(slot * i + (slot - StepWidth) / 2, 5, StepWidth, StepWidth);
                if (i > 0)
                {
                    using (var pen = new Pen(color, LineWidth))
                        g.DrawLine(pen, slot * (i - 1) + (slot + StepWidth) / 2, circle.Y + StepWidth / 2, circle.X, circle.Y + StepWidth / 2);
                }
                using (var brush = new SolidBrush(color)) g.FillEllipse(brush, circle);
                if (i < stepIndex && ImgCompleted != null)
                    g.DrawImage(ImgCompleted, circle);
                else
                    using (var brush = new SolidBrush(StepFontColor)) g.DrawString((i + 1).ToString(), Font, brush, circle, center);
                using (var brush = new SolidBrush(color))
                    g.DrawString(steps[i], Font, brush, new RectangleF(slot * i, circle.Bottom + 5, slot, Height - circle.Bottom - 5), top);
                LstCacheRect.Add(new Rectangle(slot * i, 0, slot, Height));
            }
        }
    }
}

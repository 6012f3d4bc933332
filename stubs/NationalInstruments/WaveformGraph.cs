// Stand-in for NationalInstruments.UI.WindowsForms.WaveformGraph: plots with their axes and XY
// cursors, painted by this control; data appended or plotted, strip-chart and auto-scaled axes,
// mouse zoom, pan and cursor dragging with an undo stack of views.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class WaveformGraph : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Teal, Color.Olive, Color.Navy };
        private readonly Stack<List<Tuple<Axis, Range, AxisMode>>> views = new Stack<List<Tuple<Axis, Range, AxisMode>>>();
        private List<Tuple<Axis, Range, AxisMode>> dragStart;
        private XYCursor dragCursor;
        private Point down, now;

        public WaveformGraph()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public List<WaveformPlot> Plots { get; } = new List<WaveformPlot>();
        public List<XYCursor> Cursors { get; } = new List<XYCursor>();
        public List<XAxis> XAxes { get; } = new List<XAxis>();
        public List<YAxis> YAxes { get; } = new List<YAxis>();
        public Color PlotAreaColor { get; set; } = Color.White;
        public Color SelectionColor { get; set; } = Color.Gray;
        public bool UseColorGenerator { get; set; }
        /// <summary>
        /// ZoomAnimation is never read, so a zoom jumps straight to its new range. The real graph
        /// can animate the change.
        /// </summary>
        public bool ZoomAnimation { get; set; }
        public GraphDefaultInteractionMode InteractionModeDefault { get; set; }
        public event MouseEventHandler PlotAreaMouseWheel;

        /// <summary>
        /// The plot area uses fixed margins whatever the labels, font or number of axes: 60 pixels
        /// left, 10 top, 15 right and 25 bottom. The real control lays the plot area out around its
        /// axes. For example, a 400×300 client gives (60, 10, 325, 265).
        /// </summary>
        public Rectangle PlotAreaBounds => new Rectangle(60, 10, Math.Max(1, ClientSize.Width - 75), Math.Max(1, ClientSize.Height - 35));

        private IEnumerable<Axis> Axes => XAxes.Cast<Axis>().Concat(YAxes);

        public void BeginInit() { }

        /// <summary>
        /// Plots, cursors and axes are linked to the graph only here. Items added to the lists
        /// after EndInit keep a null Graph, so changing their properties does not repaint. The real
        /// collections attach each item when it is added.
        /// </summary>
        public void EndInit()
        {
            foreach (var p in Plots) p.Graph = this;
            foreach (var c in Cursors) c.Graph = this;
            foreach (var a in Axes) a.Graph = this;
        }

        /// <summary>Row i goes on to plot i, X continuing from the plot's last point (0 when empty).</summary>
        public void PlotYAppendMultiple(double[,] yData, DataOrientation orientation, double increment)
        {
            for (int i = 0; i < yData.GetLength(0) && i < Plots.Count; i++)
            {
                var p = Plots[i];
                double x0 = p.HistoryCount == 0 ? 0 : p.Xs[p.HistoryCount - 1] + increment;
                for (int j = 0; j < yData.GetLength(1); j++)
                {
                    p.Xs.Add(x0 + j * increment);
                    p.Ys.Add(yData[i, j]);
                }
                p.Trim();
            }
            DataChanged();
        }

        /// <summary>Waveform i replaces plot i's data, X from 0 in steps of its sample interval (seconds).</summary>
        public void PlotWaveforms<T>(AnalogWaveform<T>[] waveforms, AnalogWaveformPlotOptions options)
        {
            for (int i = 0; i < waveforms.Length && i < Plots.Count; i++)
            {
                var p = Plots[i];
                double dt = waveforms[i].Timing.SampleInterval.TotalSeconds;
                p.Xs.Clear();
                p.Ys.Clear();
                for (int j = 0; j < waveforms[i].Samples.Length; j++)
                {
                    p.Xs.Add(j * dt);
                    p.Ys.Add(Convert.ToDouble(waveforms[i].Samples[j]));
                }
                p.Trim();
            }
            DataChanged();
        }

        public void ClearData()
        {
            foreach (var p in Plots)
            {
                p.Xs.Clear();
                p.Ys.Clear();
            }
            Invalidate();
        }

        /// <summary>A strip-chart X axis keeps its width and moves so that the newest point is in view.</summary>
        private void DataChanged()
        {
            foreach (var a in XAxes.Where(a => a.Mode == AxisMode.StripChart))
            {
                var ps = Plots.Where(p => p.XAxis == a && p.HistoryCount > 0).ToList();
                if (ps.Count == 0) continue;
                double last = ps.Max(p => p.Xs[p.HistoryCount - 1]);
                if (last <= a.Range.Maximum && last >= a.Range.Minimum) continue;
                double min = Math.Max(ps.Min(p => p.Xs[0]), last - a.Range.Interval);
                a.Range = new Range(min, min + a.Range.Interval);
            }
            Invalidate();
        }

        private List<Tuple<Axis, Range, AxisMode>> View()
        {
            return Axes.Select(a => Tuple.Create(a, a.Range, a.Mode)).ToList();
        }

        private void Restore(List<Tuple<Axis, Range, AxisMode>> view)
        {
            foreach (var t in view)
            {
                t.Item1.Mode = t.Item3;
                t.Item1.Range = t.Item2;
            }
            Invalidate();
        }

        private static void Fix(Axis a, double min, double max)
        {
            a.Mode = AxisMode.Fixed;
            a.Range = new Range(min, max);
        }

        public void ZoomXY(XYPlot plot, double x, double y, double width, double height)
        {
            views.Push(View());
            Fix(plot.XAxis, x, x + width);
            Fix(plot.YAxis, y, y + height);
        }

        public void UndoZoomPan()
        {
            if (views.Count > 0) Restore(views.Pop());
        }

        public void ResetZoomPan()
        {
            if (views.Count == 0) return;
            var first = views.Last();
            views.Clear();
            Restore(first);
        }

        private bool ActsOnX => InteractionModeDefault == GraphDefaultInteractionMode.PanXY || InteractionModeDefault == GraphDefaultInteractionMode.PanX
            || InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY || InteractionModeDefault == GraphDefaultInteractionMode.ZoomX;
        private bool ActsOnY => InteractionModeDefault == GraphDefaultInteractionMode.PanXY || InteractionModeDefault == GraphDefaultInteractionMode.PanY
            || InteractionModeDefault == GraphDefaultInteractionMode.ZoomXY || InteractionModeDefault == GraphDefaultInteractionMode.ZoomY;
        private bool Zooming => InteractionModeDefault >= GraphDefaultInteractionMode.ZoomXY;

        private float Px(Axis a, double v)
        {
            var r = PlotAreaBounds;
            return (float)Math.Max(-1e6, Math.Min(1e6, r.Left + (v - a.Range.Minimum) / a.Range.Interval * r.Width));
        }

        private float Py(Axis a, double v)
        {
            var r = PlotAreaBounds;
            return (float)Math.Max(-1e6, Math.Min(1e6, r.Bottom - (v - a.Range.Minimum) / a.Range.Interval * r.Height));
        }

        private double Vx(Axis a, int px) => a.Range.Minimum + (px - PlotAreaBounds.Left) * a.Range.Interval / PlotAreaBounds.Width;
        private double Vy(Axis a, int py) => a.Range.Minimum + (PlotAreaBounds.Bottom - py) * a.Range.Interval / PlotAreaBounds.Height;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left || !PlotAreaBounds.Contains(e.Location)) return;
            down = now = e.Location;
            dragCursor = Cursors.FirstOrDefault(c => c.Visible && Math.Abs(Px(c.Plot.XAxis, c.XPosition) - e.X) < 5);
            if (dragCursor == null && (ActsOnX || ActsOnY)) dragStart = View();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            now = e.Location;
            if (dragCursor != null)
                dragCursor.MoveTo(Vx(dragCursor.Plot.XAxis, e.X), Vy(dragCursor.Plot.YAxis, e.Y));
            else if (dragStart != null && !Zooming)
            {
                var r = PlotAreaBounds;
                foreach (var t in dragStart)
                {
                    double shift = t.Item1 is XAxis ? (ActsOnX ? (down.X - e.X) * t.Item2.Interval / r.Width : 0)
                        : (ActsOnY ? (e.Y - down.Y) * t.Item2.Interval / r.Height : 0);
                    if (shift != 0) Fix(t.Item1, t.Item2.Minimum + shift, t.Item2.Maximum + shift);
                }
            }
            else if (dragStart != null) Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragStart != null && (Math.Abs(e.X - down.X) > 3 || Math.Abs(e.Y - down.Y) > 3))
            {
                views.Push(dragStart);
                if (Zooming)
                {
                    foreach (var a in Axes)
                    {
                        if (a is XAxis && ActsOnX) Fix(a, Vx(a, Math.Min(down.X, e.X)), Vx(a, Math.Max(down.X, e.X)));
                        if (a is YAxis && ActsOnY) Fix(a, Vy(a, Math.Max(down.Y, e.Y)), Vy(a, Math.Min(down.Y, e.Y)));
                    }
                }
            }
            dragStart = null;
            dragCursor = null;
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (PlotAreaBounds.Contains(e.Location)) PlotAreaMouseWheel?.Invoke(this, e);
        }

        /// <summary>A round step giving about six divisions over the span.</summary>
        private static double Step(double span)
        {
            double raw = span / 6, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
            return mag * (n < 1.5 ? 1 : n < 3.5 ? 2 : n < 7.5 ? 5 : 10);
        }

        /// <summary>Auto-scaled Y axes fit the visible plots' data (only the part in the X range for AutoScaleVisibleLoose), widened to whole steps.</summary>
        private void AutoScale()
        {
            // Only Y axes are fitted. An X axis in an auto-scale mode keeps whatever range it has,
            // while the real graph scales X axes to the data as well.
            foreach (var a in YAxes.Where(a => a.Mode == AxisMode.AutoScaleLoose || a.Mode == AxisMode.AutoScaleVisibleLoose))
            {
                double lo = double.MaxValue, hi = double.MinValue;
                foreach (var p in Plots.Where(p => p.YAxis == a && p.Visible && p.HistoryCount > 0))
                {
                    int i0 = 0, i1 = p.HistoryCount - 1;
                    if (a.Mode == AxisMode.AutoScaleVisibleLoose)
                    {
                        i0 = Math.Max(0, p.IndexAt(p.XAxis.Range.Minimum));
                        i1 = Math.Min(i1, p.IndexAt(p.XAxis.Range.Maximum));
                    }
                    for (int j = i0; j <= i1; j++)
                    {
                        lo = Math.Min(lo, p.Ys[j]);
                        hi = Math.Max(hi, p.Ys[j]);
                    }
                }
                if (lo > hi) continue;
                if (hi - lo < 1e-9)
                {
                    lo -= 1;
                    hi += 1;
                }
                double s = Step(hi - lo);
                a.Range = new Range(Math.Floor(lo / s) * s, Math.Ceiling(hi / s) * s);
            }
        }

        /// <summary>
        /// Every X axis is labelled below the plot area and every Y axis to its left, so a second
        /// axis of either kind is drawn on top of the first. The real axes can be placed on the
        /// opposite side.
        /// </summary>
        private void DrawAxis(Graphics g, Axis a)
        {
            if (!a.Visible || !(a.Range.Interval > 0)) return;
            var r = PlotAreaBounds;
            double step = Step(a.Range.Interval);
            foreach (var d in new[] { a.MinorDivisions, a.MajorDivisions })
            {
                double s = d == a.MajorDivisions ? step : step / 5;
                using (var pen = new Pen(d.GridColor) { DashStyle = d.GridLineStyle == LineStyle.Dash ? DashStyle.Dash : DashStyle.Solid })
                {
                    for (double k = Math.Ceiling(a.Range.Minimum / s); k * s <= a.Range.Maximum; k++)
                    {
                        float p = a is XAxis ? Px(a, k * s) : Py(a, k * s);
                        if (d.GridVisible)
                        {
                            if (a is XAxis) g.DrawLine(pen, p, r.Top, p, r.Bottom);
                            else g.DrawLine(pen, r.Left, p, r.Right, p);
                        }
                        if (d != a.MajorDivisions) continue;
                        string text = d.LabelFormat.Format(k * s);
                        var size = g.MeasureString(text, Font);
                        if (a is XAxis) g.DrawString(text, Font, Brushes.Black, p - size.Width / 2, r.Bottom + 3);
                        else g.DrawString(text, Font, Brushes.Black, r.Left - size.Width - 3, p - size.Height / 2);
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            AutoScale();
            var g = e.Graphics;
            var r = PlotAreaBounds;
            using (var b = new SolidBrush(PlotAreaColor)) g.FillRectangle(b, r);
            foreach (var a in Axes) DrawAxis(g, a);
            g.DrawRectangle(Pens.Black, r);
            g.SetClip(r);
            int generated = 0;
            foreach (var p in Plots)
            {
                Color color = p.LineColorPrecedence == ColorPrecedence.UserColor || !UseColorGenerator ? p.LineColor : Palette[generated++ % Palette.Length];
                if (!p.Visible || p.HistoryCount == 0) continue;
                // One point per pixel column, or its lowest and highest when several fall in it.
                var pts = new List<PointF>();
                int i0 = Math.Max(0, p.IndexAt(p.XAxis.Range.Minimum) - 1), i1 = Math.Min(p.HistoryCount - 1, p.IndexAt(p.XAxis.Range.Maximum));
                int col = int.MinValue;
                float lo = 0, hi = 0;
                for (int j = i0; j <= i1 + 1; j++)
                {
                    int c = j > i1 ? int.MaxValue : (int)Px(p.XAxis, p.Xs[j]);
                    float y = j > i1 ? 0 : Py(p.YAxis, p.Ys[j]);
                    if (c == col)
                    {
                        lo = Math.Min(lo, y);
                        hi = Math.Max(hi, y);
                        continue;
                    }
                    if (col != int.MinValue)
                    {
                        pts.Add(new PointF(col, lo));
                        if (hi != lo) pts.Add(new PointF(col, hi));
                    }
                    col = c;
                    lo = hi = y;
                }
                using (var pen = new Pen(color))
                {
                    if (pts.Count > 1) g.DrawLines(pen, pts.ToArray());
                }
            }
            foreach (var c in Cursors.Where(c => c.Visible))
            {
                using (var pen = new Pen(c.Color))
                {
                    float x = Px(c.Plot.XAxis, c.XPosition), y = Py(c.Plot.YAxis, c.YPosition);
                    g.DrawLine(pen, x, r.Top, x, r.Bottom);
                    if (c.HorizontalCrosshairMode != CursorCrosshairMode.Never) g.DrawLine(pen, r.Left, y, r.Right, y);
                }
            }
            if (dragStart != null && Zooming)
            {
                int x0 = ActsOnX ? Math.Min(down.X, now.X) : r.Left, x1 = ActsOnX ? Math.Max(down.X, now.X) : r.Right;
                int y0 = ActsOnY ? Math.Min(down.Y, now.Y) : r.Top, y1 = ActsOnY ? Math.Max(down.Y, now.Y) : r.Bottom;
                using (var pen = new Pen(SelectionColor) { DashStyle = DashStyle.Dash }) g.DrawRectangle(pen, x0, y0, x1 - x0, y1 - y0);
            }
            g.ResetClip();
        }
    }
}

// Stand-in for NationalInstruments.UI: ranges, label formats, axes, plots with their data history,
// and XY cursors, as used by a WaveformGraph.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum AxisMode { AutoScaleLoose, AutoScaleVisibleLoose, Fixed, StripChart }
    public enum LineStyle { Solid, Dash }
    public enum FormatStringMode { Numeric, DateTime }
    public enum ColorPrecedence { Generator, UserColor }
    public enum CursorCrosshairMode { Full, Never }
    public enum XYCursorLabelDisplay { Interpolated }
    public enum CursorSnapMode { Floating, SnapToDataIndex }
    public enum DataOrientation { DataInRows }
    public enum GraphDefaultInteractionMode { None, PanXY, PanX, PanY, ZoomXY, ZoomX, ZoomY }
    public enum AnalogWaveformPlotDisplayMode { Time }
    public enum AnalogWaveformPlotScaleMode { Raw }

    public class AnalogWaveformPlotOptions
    {
        /// <summary>
        /// Both arguments are thrown away in this stub. The real options object keeps the display
        /// and scale modes, and PlotWaveforms uses them.
        /// </summary>
        public AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode displayMode, AnalogWaveformPlotScaleMode scaleMode) { }
    }

    public class Range
    {
        public Range(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }
        public double Minimum { get; }
        public double Maximum { get; }
        public double Interval => Maximum - Minimum;
    }

    /// <summary>Numeric: a .NET number format. DateTime: the value in seconds shown with a date/time format.</summary>
    public class FormatString
    {
        private readonly FormatStringMode mode;
        private readonly string format;

        public FormatString(FormatStringMode mode, string format)
        {
            this.mode = mode;
            this.format = format;
        }

        internal string Format(double v)
        {
            if (mode == FormatStringMode.Numeric) return v.ToString(format, CultureInfo.InvariantCulture);
            return (v < 0 ? "-" : "") + new DateTime((long)Math.Round(Math.Abs(v) * 1e7)).ToString(format, CultureInfo.InvariantCulture);
        }
    }

    public class AxisDivisions
    {
        public Color GridColor { get; set; } = Color.Gray;
        public LineStyle GridLineStyle { get; set; }
        public bool GridVisible { get; set; }
        public FormatString LabelFormat { get; set; } = new FormatString(FormatStringMode.Numeric, "G5");
    }

    public class Axis
    {
        internal WaveformGraph Graph;
        private Range range = new Range(0, 10);

        public AxisMode Mode { get; set; }
        public bool Visible { get; set; } = true;
        public bool EndLabelsAlwaysVisible { get; set; } = true;
        public AxisDivisions MajorDivisions { get; } = new AxisDivisions();
        public AxisDivisions MinorDivisions { get; } = new AxisDivisions();
        public event EventHandler RangeChanged;

        public Range Range
        {
            get { return range; }
            set
            {
                if (value.Minimum == range.Minimum && value.Maximum == range.Maximum) return;
                range = value;
                RangeChanged?.Invoke(this, EventArgs.Empty);
                Graph?.Invalidate();
            }
        }
    }

    public class XAxis : Axis { }

    public class YAxis : Axis { }

    /// <summary>A plot keeps its last HistoryCapacity points, X ascending.</summary>
    public class XYPlot
    {
        internal WaveformGraph Graph;
        internal readonly List<double> Xs = new List<double>();
        internal readonly List<double> Ys = new List<double>();
        private bool visible = true;
        private YAxis yAxis;

        public XAxis XAxis { get; set; }
        public YAxis YAxis { get { return yAxis; } set { yAxis = value; Graph?.Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; Graph?.Invalidate(); } }
        public int HistoryCapacity { get; set; } = 1000;
        public int HistoryCount => Ys.Count;
        public Color LineColor { get; set; } = Color.Red;
        public ColorPrecedence LineColorPrecedence { get; set; }
        /// <summary>
        /// PointColor is only stored, because plots here draw only their lines. The real plot can
        /// also mark its points.
        /// </summary>
        public Color PointColor { get; set; }

        public void GetDataPoint(int index, out double x, out double y)
        {
            x = Xs[index];
            y = Ys[index];
        }

        public double[] GetYData()
        {
            return Ys.ToArray();
        }

        internal void Trim()
        {
            int over = Ys.Count - HistoryCapacity;
            if (over <= 0) return;
            Xs.RemoveRange(0, over);
            Ys.RemoveRange(0, over);
        }

        /// <summary>Index of the first point at or after x (Count if none).</summary>
        internal int IndexAt(double x)
        {
            int k = Xs.BinarySearch(x);
            return k < 0 ? ~k : k;
        }
    }

    public class WaveformPlot : XYPlot { }

    public class AfterMoveXYCursorEventArgs : EventArgs { }

    public class XYCursor : Component, ISupportInitialize
    {
        internal WaveformGraph Graph;
        private double x, y;
        private bool visible = true;

        public double XPosition { get { return x; } set { x = value; Graph?.Invalidate(); } }
        public double YPosition { get { return y; } set { y = value; Graph?.Invalidate(); } }
        public bool Visible { get { return visible; } set { visible = value; Graph?.Invalidate(); } }
        public Color Color { get; set; } = Color.Black;
        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }
        public XYCursorLabelDisplay LabelDisplay { get; set; }
        /// <summary>
        /// LabelVisible, LabelDisplay, LabelYFormat and PointSize are only stored, and the graph
        /// never draws a cursor label or point. The real cursor shows its label beside the
        /// crosshair and a point marker of that size.
        /// </summary>
        public bool LabelVisible { get; set; }
        public FormatString LabelYFormat { get; set; }
        public XYPlot Plot { get; set; }
        public Size PointSize { get; set; }
        public CursorSnapMode SnapMode { get; set; }
        public event EventHandler<AfterMoveXYCursorEventArgs> AfterMove;

        /// <summary>A drag by the user: snaps to the nearest point of Plot when asked, then raises AfterMove.</summary>
        internal void MoveTo(double nx, double ny)
        {
            if (SnapMode == CursorSnapMode.SnapToDataIndex && Plot.HistoryCount > 0)
            {
                int k = Math.Min(Plot.IndexAt(nx), Plot.HistoryCount - 1);
                if (k > 0 && nx - Plot.Xs[k - 1] < Plot.Xs[k] - nx) k--;
                nx = Plot.Xs[k];
                ny = Plot.Ys[k];
            }
            XPosition = nx;
            YPosition = ny;
            AfterMove?.Invoke(this, new AfterMoveXYCursorEventArgs());
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

// Stand-in (a renderer) for the charting library System.Windows.Forms.DataVisualization.Charting.
// Mono's implementation throws NotImplementedException in ChartAreas.Add and no NuGet package serves
// the library for net48, so this plain Control, compiled in place of the framework assembly, holds
// the members MODRImuGyroDataView uses and paints each series of its first chart area itself: line
// series as lines (with markers), bar series as horizontal bars, with the axis limits, intervals,
// titles and custom labels it was given.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartDashStyle { NotSet, Dash, Solid }
    public enum SeriesChartType { Line, Bar }
    public enum MarkerStyle { None, Circle }
    public enum TextOrientation { Auto, Horizontal }

    public class DataPoint
    {
        public double XValue;
        public double YValue;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }
    }

    /// <summary>A collection that repaints its chart whenever its content changes.</summary>
    public class ChartCollection<T> : Collection<T>
    {
        internal Chart Owner;

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(default(T)); }
        protected override void ClearItems() { base.ClearItems(); Changed(default(T)); }

        private void Changed(T item)
        {
            Series s = item as Series;
            if (s != null)
                s.Points.Owner = Owner;
            if (Owner != null)
                Owner.Invalidate();
        }
    }

    public class DataPointCollection : ChartCollection<DataPoint> { }

    public class Series
    {
        public string Name;
        public string ChartArea;
        public string Legend;
        public SeriesChartType ChartType;
        public bool IsXValueIndexed;
        /// <summary>
        /// A fixed default colour; the real Series starts with Color.Empty and takes its colour
        /// from the chart palette when drawn.
        /// </summary>
        public Color Color = Color.FromArgb(65, 140, 240);
        public Color MarkerColor = Color.Empty;
        public MarkerStyle MarkerStyle;
        public readonly DataPointCollection Points = new DataPointCollection();
    }

    public class Legend
    {
        public string Name;
        public bool Enabled = true;
    }

    public class CustomLabel
    {
        public string Text;
        public double FromPosition;
        public double ToPosition;
        public Color ForeColor;
    }

    public class LabelStyle
    {
        public Font Font = new Font("Microsoft Sans Serif", 8f);
    }

    public class Grid
    {
        public double Interval;
    }

    public class TickMark : Grid { }

    public class Axis
    {
        public string Title = "";
        public Font TitleFont = new Font("Microsoft Sans Serif", 8f);
        public double Minimum = double.NaN;
        public double Maximum = double.NaN;
        public double Interval;
        public bool IsLabelAutoFit = true;
        public ChartDashStyle LineDashStyle = ChartDashStyle.Solid;
        public TextOrientation TextOrientation;
        public readonly LabelStyle LabelStyle = new LabelStyle();
        /// <summary>
        /// MajorGrid.Interval, MajorTickMark, LineDashStyle, TextOrientation and IsLabelAutoFit are
        /// never read here. Grid lines follow Axis.Interval, whereas the real chart spaces its grid
        /// by MajorGrid.Interval.
        /// </summary>
        public readonly Grid MajorGrid = new Grid();
        public readonly TickMark MajorTickMark = new TickMark();
        public readonly Collection<CustomLabel> CustomLabels = new Collection<CustomLabel>();
    }

    public class ElementPosition
    {
        public bool Auto = true;
        public float X;
        public float Y;
        public float Width;
        public float Height;
    }

    public class ChartArea
    {
        public string Name;
        public Color BackColor = Color.White;
        public readonly Axis AxisX = new Axis();
        public readonly Axis AxisY = new Axis();
        /// <summary>
        /// AxisX2 and AxisY2 are never drawn, unlike in the real chart.
        /// </summary>
        public readonly Axis AxisX2 = new Axis();
        public readonly Axis AxisY2 = new Axis();
        public readonly ElementPosition InnerPlotPosition = new ElementPosition();
    }

    public class Chart : Control, ISupportInitialize
    {
        public Color BorderlineColor = Color.Black;
        public ChartDashStyle BorderlineDashStyle;
        public readonly ChartCollection<ChartArea> ChartAreas = new ChartCollection<ChartArea>();
        /// <summary>
        /// Legends are kept but never painted, whatever Legend.Enabled says; the real chart draws a
        /// legend box listing the series.
        /// </summary>
        public readonly ChartCollection<Legend> Legends = new ChartCollection<Legend>();
        public readonly ChartCollection<Series> Series = new ChartCollection<Series>();

        public Chart()
        {
            ChartAreas.Owner = this;
            Legends.Owner = this;
            Series.Owner = this;
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Only the first chart area is painted, and every series is drawn in it whatever its
            // ChartArea names; the real chart draws each area with its own series.
            if (ChartAreas.Count > 0)
                PaintArea(g, ChartAreas[0]);
            if (BorderlineDashStyle != ChartDashStyle.NotSet)
            {
                using (Pen pen = new Pen(BorderlineColor))
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        private void PaintArea(Graphics g, ChartArea area)
        {
            bool bars = false;
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (Series s in Series)
            {
                bars |= s.ChartType == SeriesChartType.Bar;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    double x = s.IsXValueIndexed ? i : s.Points[i].XValue;
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    yMin = Math.Min(yMin, s.Points[i].YValue);
                    yMax = Math.Max(yMax, s.Points[i].YValue);
                }
            }
            Limits(area.AxisX, ref xMin, ref xMax);
            Limits(area.AxisY, ref yMin, ref yMax);

            // The plot rectangle: the inner plot position in percent of the chart, else a margin
            // for the labels and the axis title.
            RectangleF plot;
            ElementPosition p = area.InnerPlotPosition;
            if (p.Auto)
                plot = new RectangleF(55, 8, Width - 65, Height - 28);
            else
                plot = new RectangleF(Width * p.X / 100f, Height * p.Y / 100f, Width * p.Width / 100f - 8, Height * p.Height / 100f);
            if (plot.Width < 10 || plot.Height < 10)
                return;
            using (Brush back = new SolidBrush(area.BackColor))
                g.FillRectangle(back, plot);

            // With bar series the X axis runs upwards on the left and Y runs to the right.
            Axis hAxis = bars ? area.AxisY : area.AxisX;
            Axis vAxis = bars ? area.AxisX : area.AxisY;
            double hMin = bars ? yMin : xMin, hMax = bars ? yMax : xMax;
            double vMin = bars ? xMin : yMin, vMax = bars ? xMax : yMax;
            Func<double, float> px = v => plot.Left + (float)((v - hMin) / (hMax - hMin)) * plot.Width;
            Func<double, float> py = v => plot.Bottom - (float)((v - vMin) / (vMax - vMin)) * plot.Height;

            using (Pen grid = new Pen(Color.LightGray))
            using (Brush text = new SolidBrush(ForeColor))
            {
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                foreach (double v in Ticks(hAxis, hMin, hMax))
                {
                    g.DrawLine(grid, px(v), plot.Top, px(v), plot.Bottom);
                    if (hAxis.CustomLabels.Count == 0)
                        g.DrawString(Label(v), hAxis.LabelStyle.Font, text, px(v), plot.Bottom + 7, center);
                }
                foreach (double v in Ticks(vAxis, vMin, vMax))
                {
                    g.DrawLine(grid, plot.Left, py(v), plot.Right, py(v));
                    if (vAxis.CustomLabels.Count == 0)
                        g.DrawString(Label(v), vAxis.LabelStyle.Font, text, plot.Left - 2, py(v), right);
                }
                Axis labelled = bars ? vAxis : hAxis;
                // Custom labels are written in the chart's colour: their own colours are caption
                // colours, which Mono's theme makes white.
                foreach (CustomLabel l in labelled.CustomLabels)
                {
                    double mid = (l.FromPosition + l.ToPosition) / 2;
                    if (bars)
                        g.DrawString(l.Text, labelled.LabelStyle.Font, text, plot.Left - 2, py(mid), right);
                    else
                        g.DrawString(l.Text, labelled.LabelStyle.Font, text, px(mid), plot.Bottom + 7, center);
                }
                // Only the vertical axis gets a title here; the real chart also draws the title of
                // the horizontal axis.
                if (!string.IsNullOrEmpty(vAxis.Title))
                {
                    GraphicsState st = g.Save();
                    g.TranslateTransform(8, plot.Top + plot.Height / 2);
                    g.RotateTransform(-90);
                    g.DrawString(vAxis.Title, vAxis.TitleFont, text, 0, 0, center);
                    g.Restore(st);
                }
            }
            using (Pen axis = new Pen(Color.Black))
                g.DrawRectangle(axis, plot.X, plot.Y, plot.Width, plot.Height);

            GraphicsState clip = g.Save();
            g.SetClip(plot);
            foreach (Series s in Series)
            {
                using (Pen pen = new Pen(s.Color, 2))
                using (Brush brush = new SolidBrush(s.Color))
                using (Brush marker = new SolidBrush(s.MarkerColor.IsEmpty ? s.Color : s.MarkerColor))
                {
                    PointF last = PointF.Empty;
                    for (int i = 0; i < s.Points.Count; i++)
                    {
                        DataPoint pt = s.Points[i];
                        double x = s.IsXValueIndexed ? i : pt.XValue;
                        if (s.ChartType == SeriesChartType.Bar)
                        {
                            float y0 = py(x) - plot.Height / (float)(vMax - vMin) / 3, h = plot.Height / (float)(vMax - vMin) * 2 / 3;
                            float a = px(Math.Max(hMin, Math.Min(0, hMax))), b = px(pt.YValue);
                            g.FillRectangle(brush, Math.Min(a, b), y0, Math.Abs(b - a), h);
                            continue;
                        }
                        PointF cur = new PointF(px(x), py(pt.YValue));
                        if (i > 0)
                            g.DrawLine(pen, last, cur);
                        if (s.MarkerStyle != MarkerStyle.None)
                            g.FillEllipse(marker, cur.X - 2.5f, cur.Y - 2.5f, 5, 5);
                        last = cur;
                    }
                }
            }
            g.Restore(clip);
        }

        /// <summary>The axis' own limits where it has them, else the data's, else 0 to 1.</summary>
        private static void Limits(Axis axis, ref double min, ref double max)
        {
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            if (!double.IsNaN(axis.Minimum))
                min = axis.Minimum;
            if (!double.IsNaN(axis.Maximum))
                max = axis.Maximum;
            if (max <= min)
                max = min + 1;
        }

        private static double[] Ticks(Axis axis, double min, double max)
        {
            double step = axis.Interval > 0 ? axis.Interval : (max - min) / 5;
            int n = (int)Math.Floor((max - min) / step + 1e-9);
            if (n > 50)
                return new double[0];
            double[] ticks = new double[n + 1];
            for (int i = 0; i <= n; i++)
                ticks[i] = min + i * step;
            return ticks;
        }

        private static string Label(double v)
        {
            return Math.Round(v, 2).ToString();
        }
    }
}

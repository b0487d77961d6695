/*
 * Draws a horizontal axis for a Chart: a line with a custom arrow end cap, evenly spaced tick
 * marks with numeric labels, and an optional caption. Define stores the page position, the page
 * length, the user-value range and the tick step. Draw then maps each tick value to device pixels
 * through the owning chart's Transform and paints on its GraphicsDev, so the chart's device size
 * and axis scaling must already be set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartLib
{
    public class Axes
    {
        protected float x0 = 15;
        protected float y0 = 15;
        protected float length = 120;
        protected float min;
        protected float max=100;
        protected float delta=10;
        protected int  tickmarksDigits;
        protected string tickmarkFormat="{0:f0}";
        protected bool showLabels = true;
        protected bool showTickMarks = true;
        protected string scalingText;
        protected string text="";
        protected Chart chart;

        public Axes(Chart chart)
        {
            this.chart = chart;
        }
        /// <summary>
        /// Sets the number of decimals in tick labels and rebuilds tickmarkFormat to match, so 2
        /// gives "{0:f2}" and a tick at 2.5 reads "2.50".
        /// </summary>
        public int TickmarksDigits
        {
            get { return tickmarksDigits; }
            set
            {
                tickmarksDigits = value;
                tickmarkFormat = "{0:f" + tickmarksDigits.ToString() + "}";
            }
        }
        public bool ShowLabels { get { return showLabels; } set { showLabels = value; } }
        public bool ShowTickMarks { get { return showTickMarks; } set { showTickMarks = value; } }
        public string ScalingText { get { return scalingText; } set { scalingText = value; } }
        public string Text { get { return text; } set { text = value; } }

        public float Min { get { return min; } }
        public float Max { get { return max; } }
        public float X0 { get { return x0; } }
        public float Y0 { get { return y0; } }
        public float Length { get { return length; } }
        /// <summary>
        /// Only stores the values; nothing is checked, and Draw reads them on its next call. min,
        /// max and delta are user values, while x0, y0 and length are page units.
        /// </summary>
        public void Define(float x0, float y0, float length, float min,float max, float delta)
        {
            this.x0 = x0;
            this.y0 = y0;
            this.length = length;
            this.min = min;
            this.max=max;
            this.delta=delta;
        }

        public virtual void Draw()
        {
            float xd, yd, xd2;
            Pen pen = new Pen(Color.Black, 1);
            pen.EndCap = LineCap.Custom;
            using (AdjustableArrowCap cap = new AdjustableArrowCap(5.0F, 5.0F, true))
            {
                pen.CustomEndCap = cap;
            }
            pen.StartCap = LineCap.Flat;


            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            Font font = new Font("Arial", 9.0F);
            xd = chart.Transform.UserToDevX(min);
            yd = chart.Transform.PageToDevY(y0);
            // The axis line starts at the device position of min and runs 20 pixels past max,
            // leaving room for the arrow cap beyond the last tick.
            xd2 = chart.Transform.UserToDevX(max)+20;
            chart.GraphicsDev.DrawLine(pen, xd, yd, xd2, yd);
            // delta must be positive or the loop never ends. Values build up in float, so the
            // bound allows a thousandth of delta of rounding past max and keeps that tick.
            for (float val = min; val <= max + delta / 1000; val += delta)
            {
                // A tick whose value is exactly zero gets neither a mark nor a label.
                if (!(Math.Abs(val) < double.Epsilon))
                {
                    xd = chart.Transform.UserToDevX(val);
                    yd = chart.Transform.PageToDevY(y0);
                    if (showTickMarks)
                    {
                        // Tick marks reach 3 pixels above and below the axis. Labels are centred
                        // on the tick and start 5 pixels below it, since device y grows downward.
                        chart.GraphicsDev.DrawLine(Pens.Black, xd, yd + 3, xd, yd - 3);
                    }
                    if (showLabels)
                    {
                        string strVal = string.Format(tickmarkFormat, val);
                        chart.GraphicsDev.DrawString(strVal, font, Brushes.Black, xd, yd + 5, format);
                    }
                }
            }
            if (text.Length > 0)
            {
                // The caption sits at 90 percent of the axis length from x0 and 4 page units from
                // y0, e.g. x0 15 and length 120 put it at page x 123.
                chart.DrawStringUsePageUnits(text, 10, x0 + 0.9 * length, y0 + 4);
            }

            font.Dispose();
            format.Dispose();
            pen.Dispose();
        }

    }
}

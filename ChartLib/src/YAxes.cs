using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChartLib
{
    public class YAxes : Axes
    {
        public YAxes(Chart chart)
            : base(chart)
        { }

        //must implement an override, since it requires Axes properties in its calculations
        public override void Draw()
        {
            float xDev, yTick, yu, yd;

            Pen axisPen = new Pen(Color.Black, 1.0f);
            axisPen.EndCap = LineCap.Custom;
            using (AdjustableArrowCap cap = new AdjustableArrowCap(5.0f, 5.0f, true))
            {
                axisPen.CustomEndCap = cap;
            }
            axisPen.StartCap = LineCap.Flat;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;

            Font font = new Font("Arial", 9.0f);

            xDev = chart.Transform.PageToDevX(x0);  //x0 is in page units, min and max are in user units
            yd = chart.Transform.UserToDevY(min);
            // Subtracting 20 pixels extends the line above max, because device y grows downward,
            // which leaves room for the arrowhead.
            yu = chart.Transform.UserToDevY(max) - 20f;

            chart.GraphicsDev.DrawLine(axisPen, xDev, yd, xDev, yu);

            // delta must be positive or the loop never ends. Float accumulation may pass max by
            // rounding, so a thousandth of delta is allowed.
            for (float y = min; y <= max + delta / 1000; y += delta)
            {
                // Only an exact zero is skipped, so the origin gets no tick or label. Values that
                // only come close to zero still draw.
                if (Math.Abs(y) < Double.Epsilon) continue;
                yTick = chart.Transform.UserToDevY(y);

                if (showTickMarks)
                    chart.GraphicsDev.DrawLine(Pens.Black, xDev - 3f, yTick, xDev + 3f, yTick);

                if (showLabels)
                {
                    string valueText = string.Format(this.tickmarkFormat, y);
                    // Far alignment ends the label 3 pixels left of the axis, centred on the tick.
                    chart.GraphicsDev.DrawString(valueText, font, Brushes.Black, xDev - 3f, yTick, sf);
                }
            }

            if (text.Length > 0)
            {
                // The caption position is given in page units, unlike the device coordinates used
                // above.
                chart.DrawStringUsePageUnits(text, 10, x0 + 5, 1.1f * length);
            }

            font.Dispose();
            sf.Dispose();
            axisPen.Dispose();
        }
    }
}

/*
 * An Axes subclass whose Draw override only calls the base implementation and adds nothing of its
 * own.
 */
using System.Drawing.Drawing2D;

namespace ChartLib
{
    public class XAxes : Axes
    {
        public XAxes(Chart chart)
            : base(chart)
        { }

        public override void Draw()
        {
            base.Draw();
        }
    }
}

/*
 * These tests draw with Chart on an off-screen Bitmap and then read pixels back to check where
 * strokes land. The chart's Transform maps user values to device pixels, and the tests use it to
 * find the points to probe. Most tests compare pixels against white, so each bitmap is cleared to
 * white before drawing. The last test opens the FormSignals scaling dialog on a phasor chart from
 * the main window and checks that a zero entry is refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ChartLib;
using Xunit;

namespace ACCalculator.Tests
{
    public class ChartLibTests
    {
        [Fact]
        public void ChartOnAGraphicsTakesHeightThenWidth()
        {
            using (Bitmap bmp = new Bitmap(200, 100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The bitmap is 200 wide and 100 high, and DevWidth reads back the second
                // argument, 200. That pins the argument order to height first, then width.
                Chart chart = new Chart(g, 100, 200);
                Assert.Equal(200, chart.Transform.DevWidth);
                Assert.Equal(50, chart.Transform.PageHeight);
            }
        }

        [Fact]
        public void AxesWithATenthDeltaHaveTheirLastTickAtMax()
        {
            using (Bitmap bmp = new Bitmap(400, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Chart chart = new Chart(g, 400, 400);
                // 0.1 has no exact binary form, so ten steps of it need not add up to exactly 1.
                // The asserts check that a tick is still drawn at the max value, 1, on both axes.
                chart.DefineXAxes(10, 10, 80, 0, 1, 0.1);
                chart.DefineYAxes(10, 10, 80, 0, 1, 0.1);
                chart.DrawXAxes();
                chart.DrawYAxes();
                float x = chart.Transform.UserToDevX(1);
                float y = chart.Transform.UserToDevY(1);
                float axisX = chart.Transform.UserToDevX(0);
                float axisY = chart.Transform.UserToDevY(0);
                // the tick runs 3 pixels to both sides of the axis line
                Assert.True(IsDrawn(bmp, (int)Math.Round(x), (int)axisY - 2, 1));
                // The same check on the y axis: columns axisX+1 to axisX+3 miss the vertical axis
                // line itself.
                Assert.True(IsDrawn(bmp, (int)axisX + 2, (int)Math.Round(y), 1));
            }
        }

        [Fact]
        public void MarksAndSinusLandAtTheirUserPoints()
        {
            using (Bitmap bmp = new Bitmap(400, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Chart chart = new Chart(g, 400, 400);
                chart.DefineXAxes(10, 50, 80, 0, 10, 1);
                chart.DefineYAxes(10, 10, 80, -5, 5, 1);
                // With 2 as the last argument, the exact device pixel of (5, 2) must be black. The
                // mark with 1 only needs some non-white pixel within 3 pixels.
                chart.Mark(5, 2, 2);
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel((int)chart.Transform.UserToDevX(5),
                    (int)chart.Transform.UserToDevY(2)).ToArgb());
                chart.Mark(8, -3, 1);
                Assert.True(IsDrawn(bmp, (int)chart.Transform.UserToDevX(8), (int)chart.Transform.UserToDevY(-3), 3));

                // drawn from x 4 on: nothing left of x 4
                chart.DrawSinus(4, 1, 90, 4, 10, "", Color.Red);
                int stray = 0;
                // The axes were defined but not drawn, and both marks lie right of x 4. So every
                // column up to 3 pixels left of x 4 must still be white over the full height.
                for (int xd = 0; xd < chart.Transform.UserToDevX(4) - 3; xd++)
                {
                    for (int yd = 0; yd < bmp.Height; yd++)
                    {
                        if (bmp.GetPixel(xd, yd).ToArgb() != Color.White.ToArgb())
                        {
                            stray++;
                        }
                    }
                }
                Assert.Equal(0, stray);
            }
        }

        [Fact]
        public void ScalingDialogRefusesZero()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("I = 2");
                d.Click("menuItemViewPhasorDiagram_Click");
                Chart chart = d.Get<ChartView>("chartView").Chart;
                using (FormSignals form = new FormSignals(chart))
                {
                    form.Show();
                    // Lets the newly shown form handle its pending messages before its grid is
                    // looked up.
                    Application.DoEvents();
                    DataGridView grid = (DataGridView)form.Controls.Find("dataGridView", true)[0];
                    grid.CurrentCell = grid[1, 1];
                    grid.BeginEdit(true);
                    // Row 1 of the grid is edited to 0, and the test expects XScal of signal 1 to
                    // keep its value 1.
                    grid.EditingControl.Text = "0";
                    // The answer for the message box is given before EndEdit, because committing
                    // the cell is what brings up the "Invalid Input" dialog.
                    d.Answer(null, "OK");
                    grid.EndEdit();
                    Application.DoEvents();
                    Assert.Contains("Invalid Input", d.Dialogs);
                    Assert.Equal(1, chart.Signals[1].XScal);
                }
            }
        }

        /// <summary>
        /// True if a pixel within distance of (x, y) is not white
        /// </summary>
        private static bool IsDrawn(Bitmap bmp, int x, int y, int distance)
        {
            // This scans a square of side 2*distance+1; distance 1 gives 3 by 3, or 9 pixels.
            // Colors are compared by ToArgb, because a Color from GetPixel does not equal the
            // named Color.White under Equals.
            for (int xd = x - distance; xd <= x + distance; xd++)
            {
                for (int yd = y - distance; yd <= y + distance; yd++)
                {
                    if (bmp.GetPixel(xd, yd).ToArgb() != Color.White.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

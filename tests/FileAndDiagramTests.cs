/*
 * These tests cover opening, upgrading, saving and resetting circuit files, and the phasor diagram
 * drawn from them. FormDriver runs the main window. The tests read its fields by name with Get,
 * run its handlers by name with Click and Call, and answer its dialogs beforehand with Answer.
 * Input files come from FormDriver.Data, and output goes to temp paths from TempFile. The
 * round-trip tests save a file, reopen it and save again, then compare the lines. The diagram
 * tests render ChartView into a bitmap and look for the arrow colour at a computed point.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComplexParser;
using Xunit;

namespace ACCalculator.Tests
{
    public class FileAndDiagramTests
    {
        /// <summary>
        /// Every test run uses the same fixed path for a given name, so each run overwrites the
        /// file from the run before.
        /// </summary>
        private static string TempFile(string name)
        {
            return Path.Combine(Path.GetTempPath(), "acc-test-" + name);
        }

        [Fact]
        public void OpenReadsAllSectionsOfACircuitFile()
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.True(d.Open(FormDriver.Data("rlc.ac")));
                Assert.EndsWith("rlc.ac", d.Form.Text);
                DataGridView grid = d.Get<DataGridView>("dataGridElements");
                // An opened file leaves the element grid read-only; after New it is editable
                // again.
                Assert.True(grid.ReadOnly);
                Assert.Equal("60.00", d.Get<TextBox>("editFrequency").Text);
                // The element cell keeps the magnitude;angle text from the file. The stored U
                // checked below reads back as 230 at 30 degrees.
                Assert.Equal("230;30.0", grid[1, 3].Value);

                ValueList stored = d.Get<ValueList>("storedValues");
                Assert.Equal(7, stored.Count);
                // Stored entries can be reached by position or by name, and both keep their
                // comment on EComplex.
                Assert.Equal("impedance and current", ((EComplex)stored.GetElementAt(0)).Comment);
                Assert.Equal("series", ((EComplex)stored["Z"]).Comment);
                Complex u = stored["U"];
                Assert.Equal(230, u.Abs, 9);
                Assert.Equal(30, u.PhaseInDeg, 9);

                // These are the factors of the five diagram signals. The second one, 10, shows up
                // later as XScal 0.1.
                Assert.Equal(new[] { 1.0, 10, 1, 1, 1 }, d.Get<double[]>("scalingFactors"));
                Assert.Equal("U = UR + UL + UC", d.Get<PhasorDiagramFormulas>("diagramData")[0]);
                Assert.Equal("circuit.png", d.Get<string>("pictureFileName"));
            }
        }

        [Fact]
        public void OpenUpgradesOldFileVersions()
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.True(d.Open(FormDriver.Data("old.csv")));
                Assert.Equal(100, d.Get<ValueList>("circuitElements")["R1"].Re);
                ValueList stored = d.Get<ValueList>("storedValues");
                // The formulas are compared as stored: spaces are gone and the "+-" sequence stays
                // as written.
                Assert.Equal("R1+-j/(w*C)", stored["Z"].Formula);
                Assert.Equal("j*w*C", stored["Y"].Formula);
                Assert.Equal("Z~", stored["Zc"].Formula);
                // With w = 2*pi*50 and C = 1e-5, w*C is about 0.0031416, so the expected imaginary
                // part is about +318.31. Z's formula has -j/(w*C), so Zc comes out with the
                // opposite sign of Z's imaginary part.
                Assert.Equal(1 / (2 * Math.PI * 50 * 1e-5), stored["Zc"].Im, 9);
            }
        }

        [Fact]
        public void SaveWritesWhatOpenReadsBack()
        {
            string file = TempFile("roundtrip.ac");
            string[] first;
            using (FormDriver d = new FormDriver())
            {
                d.Open(FormDriver.Data("rlc.ac"));
                d.Call("SaveToCsvFile", file);
                first = File.ReadAllLines(file);
            }
            // The first three lines of the saved file must match the source file exactly.
            Assert.Equal(File.ReadAllLines(FormDriver.Data("rlc.ac")).Take(3), first.Take(3));
            Assert.Contains("Z = R+j*w*L-j/(w*C) # series", first);
            using (FormDriver d = new FormDriver())
            {
                d.Open(file);
                d.Call("SaveToCsvFile", file);
                // Saving a reopened save must give the same lines again, so saving and opening
                // lose nothing.
                Assert.Equal(first, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void NewGoesBackToTheStartCircuit()
        {
            using (FormDriver d = new FormDriver())
            {
                // The file dialog answer is given before the click that opens the dialog.
                d.Answer(FormDriver.Data("rlc.ac"), "Open");
                d.Click("menuFileOpen_Click");
                Assert.True(d.Get<ToolStripMenuItem>("menuFileSave").Enabled);
                d.Click("menuFileNew_Click");
                Assert.Equal("AC-Calculator 1.27 New circuit, not saved!", d.Form.Text);
                Assert.False(d.Get<ToolStripMenuItem>("menuFileSave").Enabled);
                Assert.Null(d.Get<string>("fileName"));
                Assert.False(d.Get<DataGridView>("dataGridElements").ReadOnly);
                // New restores the start elements in their order: R, C, L.
                Assert.Equal("R C L", string.Join(" ", d.Get<ValueList>("circuitElements").Select(c => c.Name)));
                Assert.Equal(0, d.Get<ValueList>("storedValues").Count);
                Assert.Equal(0, d.Get<PhasorDiagramFormulas>("diagramData").Count);
            }
        }

        [Fact]
        public void SaveStaysOffAfterACancelledSaveAsOrAFailedOpen()
        {
            using (FormDriver d = new FormDriver())
            {
                ToolStripMenuItem save = d.Get<ToolStripMenuItem>("menuFileSave");
                // Cancelling Save As must leave Save off and the title unchanged.
                d.Answer(null, "Cancel");
                d.Click("menuFileSaveAs_Click");
                Assert.False(save.Enabled);
                Assert.Equal("AC-Calculator 1.27 New circuit, not saved!", d.Form.Text);

                d.Answer(FormDriver.Data("rlc.ac"), "Open");
                d.Click("menuFileOpen_Click");
                Assert.True(save.Enabled);
                d.Answer(FormDriver.Data("broken.ac"), "Open");
                // The "OK" answers the error box that comes after the failed read.
                d.Answer(null, "OK");
                d.Click("menuFileOpen_Click");
                Assert.Equal("Error(s) during reading element list from file", d.Dialogs.Last());
                // A failed open clears the same state as New: no file name, no stored values, no
                // diagram formulas, and Save is off.
                Assert.False(save.Enabled);
                Assert.Null(d.Get<string>("fileName"));
                Assert.Equal(0, d.Get<ValueList>("storedValues").Count);
                Assert.Equal(0, d.Get<PhasorDiagramFormulas>("diagramData").Count);
            }
        }

        [Fact]
        public void CircuitPictureChosenInItsWindowIsSaved()
        {
            string picture = TempFile("circuit.png");
            using (Bitmap bmp = new Bitmap(40, 30))
            {
                // A blank 40 by 30 PNG is written so that the picture path points to a real file.
                bmp.Save(picture);
            }
            string file = TempFile("picture.ac");
            using (FormDriver d = new FormDriver())
            {
                d.Click("menuItemViewCircuit_Click");
                FormCircuitImage view = d.Get<FormCircuitImage>("circuitPictureView");
                Assert.True(view.Visible);
                view.FileName = picture;
                d.Call("SaveToCsvFile", file);
            }
            string[] lines = File.ReadAllLines(file);
            // The picture is written as the last two lines of the file: the word Image, then the
            // path.
            Assert.Equal(new[] { "Image", picture }, lines.Skip(lines.Length - 2));
        }

        [Fact]
        public void DiagramFormulasAreCheckedAndDrawnHeadToTail()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Open(FormDriver.Data("rlc.ac"));
                PhasorDiagramFormulas diagram = d.Get<PhasorDiagramFormulas>("diagramData");
                // A sum or difference of known names passes, even with no left side. An unknown
                // name Q is refused, and so is a product.
                Assert.True(diagram.ParseExpression("UR - UC + L"));
                Assert.False(diagram.ParseExpression("U = UR + Q"));
                Assert.False(diagram.ParseExpression("U = UR * UC"));

                d.Click("menuItemViewPhasorDiagram_Click");
                ChartView view = d.Get<ChartView>("chartView");
                Assert.Equal(3, view.Chart.Signals.Count);
                // The factor 10 from the file turns into XScal 0.1, which is 1/10.
                Assert.Equal(0.1, view.Chart.Signals[1].XScal);

                using (Bitmap bmp = new Bitmap(view.ClientSize.Width, view.ClientSize.Height))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    view.Draw(g);
                    // the chain U = UR + UL + UC ends where the blue arrow U ends
                    Complex u = d.Get<ValueList>("storedValues")["U"];
                    PointF tip = new PointF(view.Chart.Transform.UserToDevX((float)u.Re),
                        view.Chart.Transform.UserToDevY((float)u.Im));
                    Assert.True(HasColorNear(bmp, tip, Color.Blue));
                }
            }
        }

        [Fact]
        public void ScalingOfTheDiagramIsSavedAndOpened()
        {
            string file = TempFile("scaling.ac");
            using (FormDriver d = new FormDriver())
            {
                d.Enter("I = 2");
                d.Click("menuItemViewPhasorDiagram_Click");
                d.Get<ChartView>("chartView").Chart.Signals[1].XScal = 0.2;
                d.Call("SaveToCsvFile", file);
            }
            // XScal 0.2 is saved as the factor 5, which is 1/0.2. The other factors stay 1.
            Assert.Contains("1;5;1;1;1", File.ReadAllLines(file));
            using (FormDriver d = new FormDriver())
            {
                d.Open(file);
                d.Click("menuItemViewPhasorDiagram_Click");
                // On opening, the factor 5 comes back as 0.2, and it is checked on YScal as well.
                Assert.Equal(0.2, d.Get<ChartView>("chartView").Chart.Signals[1].YScal);
            }
        }

        private static bool HasColorNear(Bitmap bmp, PointF p, Color color)
        {
            // The probe is a 9 by 9 square around the point, and the colour must match exactly.
            // For p.X = 100.6, the columns run from 96 to 104.
            for (int x = (int)p.X - 4; x <= p.X + 4; x++)
            {
                for (int y = (int)p.Y - 4; y <= p.Y + 4; y++)
                {
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}

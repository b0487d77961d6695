using System.Windows.Forms;
using ComplexParser;
using Xunit;

namespace ACCalculator.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheNewCircuitAndExitCloses()
        {
            using (FormDriver d = new FormDriver())
            {
                Assert.Equal("AC-Calculator 1.27 New circuit, not saved!", d.Form.Text);
                DataGridView grid = d.Get<DataGridView>("dataGridElements");
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal(new object[] { "R", "40", " Ω" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[2, 0].Value });
                Assert.Equal(new object[] { "C", "50", "µF" }, new[] { grid[0, 1].Value, grid[1, 1].Value, grid[2, 1].Value });
                Assert.Equal(new object[] { "L", "40", "mH" }, new[] { grid[0, 2].Value, grid[1, 2].Value, grid[2, 2].Value });
                Assert.Equal("50.00", d.Get<TextBox>("editFrequency").Text);
                Assert.Equal("314.16", d.Get<TextBox>("editOmega").Text);
                string info = d.Get<TextBox>("textInfos").Text;
                Assert.Contains("PI = 3.14159", info);
                Assert.Contains("Functions: Real, Re, Imag, Im, Abs, Mag, Angle, Arg", info);

                d.Click("menueFileExit_Click");
                Assert.True(d.Form.IsDisposed);
            }
        }

        [Fact]
        public void EnteredFormulasAreListedWithValuesAndReplaced()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("Z = R + j*w*L");
                d.Enter("I = 230/Z  # supply current");
                Assert.Contains("= 40 + j12.566 Ω", d.FormulaText);
                Assert.Contains("# supply current", d.FormulaText);

                d.Enter("Z = R");
                ValueList stored = d.Get<ValueList>("storedValues");
                Assert.Equal(2, stored.Count);
                Assert.Equal(5.75, stored["I"].Re, 10);
                Assert.Equal("supply current", ((EComplex)stored["I"]).Comment);
            }
        }
    }
}

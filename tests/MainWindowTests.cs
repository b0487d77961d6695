/*
 * These tests drive the main window through FormDriver. They cover the start circuit, entering and
 * replacing formulas, parser error messages, the coupling of frequency and omega, setting a
 * reference, and editing the formula list and element grid. Formulas go in with Enter. Results are
 * read back from storedValues, from the formula list text and from named controls. Dialog answers
 * are given in the order the dialogs appear, before the click that raises them. EditCell edits one
 * grid cell the way a user does.
 */
using System;
using System.ComponentModel;
using System.Linq;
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
                // The start elements are R = 40 Ω, C = 50 µF and L = 40 mH; the Ω unit text has a
                // leading space.
                Assert.Equal(new object[] { "R", "40", " Ω" }, new[] { grid[0, 0].Value, grid[1, 0].Value, grid[2, 0].Value });
                Assert.Equal(new object[] { "C", "50", "µF" }, new[] { grid[0, 1].Value, grid[1, 1].Value, grid[2, 1].Value });
                Assert.Equal(new object[] { "L", "40", "mH" }, new[] { grid[0, 2].Value, grid[1, 2].Value, grid[2, 2].Value });
                Assert.Equal("50.00", d.Get<TextBox>("editFrequency").Text);
                // 2*pi*50 = 314.159, which is shown to two decimals.
                Assert.Equal("314.16", d.Get<TextBox>("editOmega").Text);
                string info = d.Get<TextBox>("textInfos").Text;
                Assert.Contains("PI = 3.14159", info);
                Assert.Contains("Functions: Real, Re, Imag, Im, Abs, Mag, Angle, Arg", info);

                d.Click("menuFileExit_Click");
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
                d.Enter("# a note");
                // Each line shows the name, the formula without spaces, the value as re + j im,
                // and then in polar form. Here w*L = 314.159*0.04 = 12.566. sqrt(40² + 12.566²) =
                // 41.927, and atan(12.566/40) = 17.44°.
                Assert.Contains("Z\t= R+j*w*L\t= 40 + j12.566 Ω\t= 41.927 Ω ∠ 17.44°", d.FormulaText);
                Assert.Contains("# supply current", d.FormulaText);
                Assert.Contains("\n# a note", d.FormulaText);

                d.Enter("Z = R");
                ValueList stored = d.Get<ValueList>("storedValues");
                Assert.Equal(3, stored.Count);
                Assert.Equal(5.75, stored["I"].Re, 10);
                Assert.Equal("supply current", ((EComplex)stored["I"]).Comment);
            }
        }

        [Theory]
        [InlineData("", "empty")]
        [InlineData("abc", "name = ")]
        [InlineData("X =", "right side")]
        [InlineData("Y = foo(1)", "unknown function 'foo'")]
        [InlineData("Y = R + Q", "unknown name 'Q'")]
        public void WrongFormulasAreRefusedWithAMessage(string formula, string message)
        {
            using (FormDriver d = new FormDriver())
            {
                // The second element receives the parse result written back through the out
                // parameter, and the call returns null on refusal.
                object[] args = { formula, null };
                Assert.Null(d.Call("NewExpression", args));
                Assert.NotEqual(ParserResult.ParseOK, args[1]);
                Assert.Contains(message, d.Get<CParser>("parser").ErrorText);
            }
        }

        [Fact]
        public void FrequencyAndOmegaSetEachOtherAndReCalculateUsesThem()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("Z = j*w*L");
                d.Get<TextBox>("editFrequency").Text = "60";
                d.Call("editFrequency_Validating", null, new CancelEventArgs());
                // For 60 Hz, omega = 2*pi*60 = 376.99, which is shown as "377". Recalculating then
                // gives Z = j*w*L with Im = 376.99*0.04 = 15.08.
                Assert.Equal("377", d.Get<TextBox>("editOmega").Text);
                d.Click("btnReCalculate_Click");
                Assert.Equal(2 * Math.PI * 60 * 0.04, d.Get<ValueList>("storedValues")["Z"].Im, 9);

                d.Get<TextBox>("editOmega").Text = "1000";
                d.Call("editOmega_Validating", null, new CancelEventArgs());
                // For omega 1000, the frequency is 1000/(2*pi) = 159.15, shown as "159.2".
                // Recalculating gives Im = 1000*0.04 = 40.
                Assert.Equal("159.2", d.Get<TextBox>("editFrequency").Text);
                d.Click("btnReCalculate_Click");
                Assert.Equal(40, d.Get<ValueList>("storedValues")["Z"].Im, 9);
            }
        }

        [Fact]
        public void SetReferenceRotatesAndScalesVoltagesAndCurrents()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("Z = R + j*w*L");
                d.Enter("I = 230/Z");
                d.Enter("U = Z*I");
                d.Get<TextBox>("editRefName").Text = "I";
                d.Get<TextBox>("editNewMagnitude").Text = "2";
                d.Click("btnSetReference_Click");
                ValueList stored = d.Get<ValueList>("storedValues");
                Assert.Equal(2, stored["I"].Re, 9);
                Assert.Equal(0, stored["I"].Im, 9);
                Assert.Equal(2 * 41.927, stored["U"].Abs, 2);
                Assert.Equal(17.44, stored["U"].PhaseInDeg, 2);
                Assert.Equal(40, stored["Z"].Re, 9);
            }
        }

        [Fact]
        public void FormulaListSelectDeleteAndDeleteAll()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("Z = R + j*w*L  # impedance");
                d.Enter("I = 230/Z");
                d.Enter("U = Z*I");
                RichTextBox list = d.Get<RichTextBox>("richTextBoxFormulas");
                // Putting the caret inside a formula line loads that formula into editFormula, and
                // the status shows the line number counted from 1.
                list.SelectionStart = list.GetFirstCharIndexFromLine(0) + 3;
                list.SelectionLength = 0;
                Assert.Equal("Z = R+j*w*L  # impedance", d.Get<TextBox>("editFormula").Text);
                Assert.Equal("Line: 1", d.Get<ToolStripStatusLabel>("statusLabelPosition").Text);

                list.SelectionStart = list.GetFirstCharIndexFromLine(1) + 3;
                // The caret on the second line deletes I; Z and U keep their order.
                d.Click("contextMenuFormulasDelete_Click");
                ValueList stored = d.Get<ValueList>("storedValues");
                Assert.Equal(new[] { "Z", "U" }, new[] { stored.GetElementAt(0).Name, stored.GetElementAt(1).Name });

                // A diagram formula is added so the test can show that Delete All clears the
                // diagram too.
                d.Get<PhasorDiagramFormulas>("diagramData").AddExpression("U = Z");
                d.Click("contextMenuFormulasDeleteAll_Click");
                Assert.Equal(0, stored.Count);
                Assert.Equal(0, d.Get<PhasorDiagramFormulas>("diagramData").Count);
                Assert.Equal("", d.FormulaText);
            }
        }

        [Fact]
        public void MoveToPutsTheFormulaBeforeTheTypedLineOnlyWhenConfirmed()
        {
            using (FormDriver d = new FormDriver())
            {
                d.Enter("Z = R + j*w*L");
                d.Enter("I = 230/Z");
                d.Enter("U = Z*I");
                RichTextBox list = d.Get<RichTextBox>("richTextBoxFormulas");
                // The caret is on the third line, U.
                list.SelectionStart = list.GetFirstCharIndexFromLine(2) + 1;
                ValueList stored = d.Get<ValueList>("storedValues");

                d.Answer("2", "OK");
                d.Answer(null, "Cancel");
                d.Click("contextMenuFormulasMove_Click");
                Assert.Equal("Z I U", string.Join(" ", stored.Select(c => c.Name)));

                d.Answer("2", "OK");
                d.Answer(null, "OK");
                d.Click("contextMenuFormulasMove_Click");
                Assert.Equal("Z U I", string.Join(" ", stored.Select(c => c.Name)));
                Assert.Equal(new[] { "Move a formula", "Warning", "Move a formula", "Warning" }, d.Dialogs);
            }
        }

        [Fact]
        public void ElementGridAddRenameEditUnitAndDelete()
        {
            using (FormDriver d = new FormDriver())
            {
                DataGridView grid = d.Get<DataGridView>("dataGridElements");
                ValueList elements = d.Get<ValueList>("circuitElements");
                // Adding an element appends a fourth row, and its name cell is then set to R2.
                d.Click("menuItemAddElement_Click");
                Assert.Equal(4, grid.Rows.Count);
                EditCell(grid, 0, 3, "R2");
                Assert.Equal("R2", elements.GetElementAt(3).Name);

                EditCell(grid, 1, 1, "47");
                // 47 in the row of C, which has the µF unit, is stored as 47e-6.
                Assert.Equal(47e-6, elements["C"].Re, 15);

                // An unknown unit sets the row's ErrorText, and CancelEdit then drops the edit.
                EditCell(grid, 2, 1, "xF");
                Assert.Equal("Invalid unit prefix or unit!", grid.Rows[1].ErrorText);
                grid.CancelEdit();

                grid.ClearSelection();
                // Only the new row is selected, so that the delete removes R2 alone.
                grid.Rows[3].Selected = true;
                d.Click("menuItemDeleteElement_Click");
                Assert.False(elements.ContainsName("R2"));
                Assert.Equal(3, grid.Rows.Count);
            }
        }

        /// <summary>
        /// Types text into a grid cell and leaves it, as the user does
        /// </summary>
        private static void EditCell(DataGridView grid, int col, int row, string text)
        {
            // BeginEdit(true) selects the cell's text. EndEdit commits the new text, and DoEvents
            // lets the grid's events run before the caller checks the result.
            grid.CurrentCell = grid[col, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
            Application.DoEvents();
        }
    }
}

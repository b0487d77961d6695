/*
 * Dialog that lists each signal of a chart with its name and its value per axis unit, which is the
 * reciprocal of XScal and YScal. The grid is filled on Load. Each accepted edit to an X or Y cell
 * is reformatted and, if the checkbox is set, copied to the other column. Then every row is parsed
 * back, inverted into the signals and reported through ValuesChanged.
 */
using System;
using System.Windows.Forms;

namespace ChartLib
{
    public partial class FormSignals : Form
    {
        private Chart chart;

        public event ValuesChanged ValuesChanged;
        
        public FormSignals(Chart chart)
        {
            this.InitializeComponent();
            this.chart = chart;
            this.Text = chart.Name;
        }

        /// <summary>
        /// Grid rows follow the chart's signal list one to one, and ApplyNewValues relies on that
        /// order. Values show three significant digits, e.g. XScal 0.004 shows as 250.
        /// </summary>
        private void SetupGrid()
        {
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToOrderColumns = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                dataGridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            dataGridView.Rows.Clear();
            int count = chart.Signals.Count;
            for (int i = 0; i < count; i++)
            {
                dataGridView.Rows.Add();
            }
            for (int i = 0; i < count; i++)
            {
                dataGridView[0, i].Value = chart.Signals[i].Name;
                dataGridView[1, i].Value = string.Format("{0:g3}", (1 / chart.Signals[i].XScal));
                dataGridView[2, i].Value = string.Format("{0:g3}", (1 / chart.Signals[i].YScal));
            }
        }

        private void FormSignals_Load(object sender, EventArgs e)
        {
            SetupGrid();
        }

        /// <summary>
        /// Reads every row, not only the edited one, so each X and Y cell must hold a numeric
        /// string; a cell reading 250 sets XScal to 0.004. The event fires after all signals are
        /// updated.
        /// </summary>
        private void ApplyNewValues()
        {
            int count = chart.Signals.Count;
            for (int i = 0; i < count; i++)
            {
                double xs = double.Parse((string)dataGridView[1, i].Value);
                double ys = double.Parse((string)dataGridView[2, i].Value);
                this.chart.Signals[i].XScal = 1 / xs;
                this.chart.Signals[i].YScal = 1 / ys;

            }
            if (this.ValuesChanged != null)
            {
                this.ValuesChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Acts only on cells being edited, and only in the X and Y columns. A value that does not
        /// parse, or is zero, shows a message and keeps the cell in edit mode. An accepted value is
        /// written back with four significant digits, e.g. 3.14159 becomes 3.142, and that rounded
        /// text is what ApplyNewValues parses.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;
            if (!dataGridView[column, row].IsInEditMode)
                return;

            double val = double.NaN;
            string strValue = (string)e.FormattedValue;
            bool valid = true;
            if (column == 1 || column == 2 )
            {
                // The value is stored inverted, so 0 is refused as well.
                valid = double.TryParse(strValue,out val) && val != 0;
                if (valid == false)
                {
                    MessageBox.Show("Please enter a number other than 0!", "Invalid Input");
                    e.Cancel = true;
                    return;
                }
                dataGridView[column, row].Value = string.Format("{0:g4}", val);
                // With equal scaling checked, the edited value is copied to the other column of
                // the same row.
                if (checkBoxEqualxyFactors.Checked)
                {
                    if (column == 1)
                    {
                        dataGridView[2, row].Value = dataGridView[1, row].Value;
                    }
                    else
                    {
                        dataGridView[1, row].Value = dataGridView[2, row].Value;
                    }
                }
            }
            else
            {
                return;
            }
            dataGridView.Refresh();
            this.ApplyNewValues();
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            chart = null;
            this.Close();
        }

    }
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartLib;
using ComplexParser;

namespace ACCalculator
{
    /// <summary>
    /// Window with the phasor diagram of the stored values and diagram formulas.
    /// The scaling of its signals is set in ChartLib's FormSignals dialog (context menu or double click).
    /// </summary>
    public partial class ChartView : Form
    {
        private Chart chart;
        private ValueList phasors;
        private PhasorDiagramFormulas diagramData;

        public ChartView()
        {
            InitializeComponent();
            chart = new Chart(this);
            chart.Name = "Phasor-Diagram";
            SetChartSize();
        }

        /// <summary>
        /// Stored values, drawn from the origin if there are no diagram formulas
        /// </summary>
        public ValueList Phasors
        {
            get { return phasors; }
            set { phasors = value; }
        }

        /// <summary>
        /// Setting it gives the chart its signals
        /// </summary>
        public PhasorDiagramFormulas DiagramData
        {
            get { return diagramData; }
            set
            {
                diagramData = value;
                diagramData.SetUpChart(chart);
            }
        }

        public Chart Chart
        {
            get { return chart; }
        }

        /// <summary>
        /// Takes the current DiagramData and Phasors and redraws
        /// </summary>
        public void GetData()
        {
            UpdateChart();
        }

        /// <summary>
        /// Redraws with the current values
        /// </summary>
        public void UpdateChart()
        {
            Invalidate();
        }

        /// <summary>
        /// Draws axes, vectors and scaling factors onto g, at the size of this window
        /// </summary>
        public void Draw(Graphics g)
        {
            if (diagramData == null || phasors == null)
            {
                return;
            }
            chart.GraphicsDev = g;
            g.SmoothingMode = SmoothingMode.HighQuality;
            diagramData.SetUpChart(chart);
            chart.DrawXAxes();
            chart.DrawYAxes();
            foreach (DiagramVector v in diagramData.GetVectors(phasors))
            {
                chart.DrawVector(v.SignalNr, v.X, v.Y, v.DX, v.DY, v.Name);
            }
            chart.DrawScalingFactors(true);
        }

        private void SetChartSize()
        {
            chart.Transform.DevWidth = ClientSize.Width;
            chart.Transform.DevHeight = ClientSize.Height;
            chart.Transform.PageHeight = 100 * chart.Transform.DevHeight / chart.Transform.DevWidth;
        }

        private void ChartView_Paint(object sender, PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        private void ChartView_Resize(object sender, EventArgs e)
        {
            if (chart != null && ClientSize.Width > 0 && ClientSize.Height > 0)
            {
                SetChartSize();
                Invalidate();
            }
        }

        /// <summary>
        /// Opens the scaling dialog; each change there redraws the diagram
        /// </summary>
        private void menuItemScaling_Click(object sender, EventArgs e)
        {
            FormSignals formSignals = new FormSignals(chart);
            formSignals.ValuesChanged += new ValuesChanged(formSignals_ValuesChanged);
            formSignals.Show(this);
        }

        private void formSignals_ValuesChanged(object sender, EventArgs e)
        {
            UpdateChart();
        }
    }
}

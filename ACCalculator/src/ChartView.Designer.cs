namespace ACCalculator
{
    partial class ChartView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuChart = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemScaling = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuChart
            // 
            this.contextMenuChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemScaling});
            this.contextMenuChart.Name = "contextMenuChart";
            this.contextMenuChart.Size = new System.Drawing.Size(128, 26);
            // 
            // menuItemScaling
            // 
            this.menuItemScaling.Name = "menuItemScaling";
            this.menuItemScaling.Size = new System.Drawing.Size(127, 22);
            this.menuItemScaling.Text = "Scaling...";
            this.menuItemScaling.Click += new System.EventHandler(this.menuItemScaling_Click);
            // 
            // ChartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 540);
            this.ContextMenuStrip = this.contextMenuChart;
            this.DoubleBuffered = true;
            this.Name = "ChartView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Phasor-Diagram";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartView_Paint);
            this.DoubleClick += new System.EventHandler(this.menuItemScaling_Click);
            this.Resize += new System.EventHandler(this.ChartView_Resize);
            this.contextMenuChart.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuChart;
        private System.Windows.Forms.ToolStripMenuItem menuItemScaling;
    }
}

namespace ChartLib
{
    partial class FormSignals
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxEqualxyFactors = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(198, 177);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 22);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.columnX,
            this.columnY});
            this.dataGridView.Location = new System.Drawing.Point(6, 36);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(255, 135);
            this.dataGridView.TabIndex = 6;
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // columnX
            // 
            this.columnX.HeaderText = "X";
            this.columnX.Name = "columnX";
            this.columnX.Width = 50;
            // 
            // columnY
            // 
            this.columnY.HeaderText = "Y";
            this.columnY.Name = "columnY";
            this.columnY.Width = 50;
            // 
            // checkBoxEqualxyFactors
            // 
            this.checkBoxEqualxyFactors.AutoSize = true;
            this.checkBoxEqualxyFactors.Checked = true;
            this.checkBoxEqualxyFactors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEqualxyFactors.Location = new System.Drawing.Point(6, 12);
            this.checkBoxEqualxyFactors.Name = "checkBoxEqualxyFactors";
            this.checkBoxEqualxyFactors.Size = new System.Drawing.Size(126, 17);
            this.checkBoxEqualxyFactors.TabIndex = 7;
            this.checkBoxEqualxyFactors.Text = "Equal x and y scaling";
            this.checkBoxEqualxyFactors.UseVisualStyleBackColor = true;
            // 
            // FormSignals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(267, 211);
            this.Controls.Add(this.checkBoxEqualxyFactors);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormSignals";
            this.Text = "Chart: Values per axis-unit";
            this.Load += new System.EventHandler(this.FormSignals_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnX;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnY;
        private System.Windows.Forms.CheckBox checkBoxEqualxyFactors;
    }
}

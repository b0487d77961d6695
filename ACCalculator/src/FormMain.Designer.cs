namespace ACCalculator
{
    partial class FormMain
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnAdd = new System.Windows.Forms.Button();
            this.editFormula = new System.Windows.Forms.TextBox();
            this.lblElementList = new System.Windows.Forms.Label();
            this.editFrequency = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.dataGridElements = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuElements = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemAddElement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDeleteElement = new System.Windows.Forms.ToolStripMenuItem();
            this.editOmega = new System.Windows.Forms.TextBox();
            this.lblAngularFrequency = new System.Windows.Forms.Label();
            this.btnReCalculate = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPhasorDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewPhasorDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewCircuit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipFormula = new System.Windows.Forms.ToolTip(this.components);
            this.lblReferenz1 = new System.Windows.Forms.Label();
            this.editRefName = new System.Windows.Forms.TextBox();
            this.lblReferenz2 = new System.Windows.Forms.Label();
            this.editNewMagnitude = new System.Windows.Forms.TextBox();
            this.btnSetReference = new System.Windows.Forms.Button();
            this.lblFormula = new System.Windows.Forms.Label();
            this.richTextBoxFormulas = new System.Windows.Forms.RichTextBox();
            this.contextMenuFormulas = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuFormulasDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFormulasDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFormulasMove = new System.Windows.Forms.ToolStripMenuItem();
            this.textInfos = new System.Windows.Forms.TextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabelPosition = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).BeginInit();
            this.contextMenuElements.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.contextMenuFormulas.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(611, 296);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(93, 24);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // editFormula
            // 
            this.editFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.editFormula.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editFormula.Location = new System.Drawing.Point(59, 297);
            this.editFormula.Name = "editFormula";
            this.editFormula.Size = new System.Drawing.Size(535, 23);
            this.editFormula.TabIndex = 5;
            this.editFormula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editFormula_KeyDown);
            // 
            // lblElementList
            // 
            this.lblElementList.Location = new System.Drawing.Point(4, 36);
            this.lblElementList.Name = "lblElementList";
            this.lblElementList.Size = new System.Drawing.Size(251, 20);
            this.lblElementList.TabIndex = 5;
            this.lblElementList.Text = "Circuit Elements List:";
            this.lblElementList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // editFrequency
            // 
            this.editFrequency.Location = new System.Drawing.Point(354, 61);
            this.editFrequency.Name = "editFrequency";
            this.editFrequency.Size = new System.Drawing.Size(87, 20);
            this.editFrequency.TabIndex = 2;
            this.editFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.editFrequency.Validating += new System.ComponentModel.CancelEventHandler(this.editFrequency_Validating);
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(307, 64);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(40, 13);
            this.lblFrequency.TabIndex = 7;
            this.lblFrequency.Text = "f in Hz:";
            // 
            // dataGridElements
            // 
            this.dataGridElements.AllowUserToAddRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridElements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colValue,
            this.colUnit});
            this.dataGridElements.ContextMenuStrip = this.contextMenuElements;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridElements.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridElements.Location = new System.Drawing.Point(7, 59);
            this.dataGridElements.Name = "dataGridElements";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridElements.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridElements.Size = new System.Drawing.Size(284, 228);
            this.dataGridElements.TabIndex = 1;
            this.dataGridElements.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridElements_CellValidating);
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 120;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colValue.Width = 70;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUnit.Width = 50;
            // 
            // contextMenuElements
            // 
            this.contextMenuElements.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAddElement,
            this.menuItemDeleteElement});
            this.contextMenuElements.Name = "contextMenuElements";
            this.contextMenuElements.Size = new System.Drawing.Size(154, 48);
            // 
            // menuItemAddElement
            // 
            this.menuItemAddElement.Name = "menuItemAddElement";
            this.menuItemAddElement.Size = new System.Drawing.Size(153, 22);
            this.menuItemAddElement.Text = "Add Element";
            this.menuItemAddElement.Click += new System.EventHandler(this.menuItemAddElement_Click);
            // 
            // menuItemDeleteElement
            // 
            this.menuItemDeleteElement.Name = "menuItemDeleteElement";
            this.menuItemDeleteElement.Size = new System.Drawing.Size(153, 22);
            this.menuItemDeleteElement.Text = "Delete Element";
            this.menuItemDeleteElement.Click += new System.EventHandler(this.menuItemDeleteElement_Click);
            // 
            // editOmega
            // 
            this.editOmega.Location = new System.Drawing.Point(490, 61);
            this.editOmega.Name = "editOmega";
            this.editOmega.Size = new System.Drawing.Size(87, 20);
            this.editOmega.TabIndex = 3;
            this.editOmega.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.editOmega.Validating += new System.ComponentModel.CancelEventHandler(this.editOmega_Validating);
            // 
            // lblAngularFrequency
            // 
            this.lblAngularFrequency.Location = new System.Drawing.Point(451, 64);
            this.lblAngularFrequency.Name = "lblAngularFrequency";
            this.lblAngularFrequency.Size = new System.Drawing.Size(24, 17);
            this.lblAngularFrequency.TabIndex = 7;
            this.lblAngularFrequency.Text = "ω:";
            // 
            // btnReCalculate
            // 
            this.btnReCalculate.Location = new System.Drawing.Point(310, 265);
            this.btnReCalculate.Name = "btnReCalculate";
            this.btnReCalculate.Size = new System.Drawing.Size(98, 22);
            this.btnReCalculate.TabIndex = 4;
            this.btnReCalculate.Text = "Re-Calculate";
            this.btnReCalculate.UseVisualStyleBackColor = true;
            this.btnReCalculate.Click += new System.EventHandler(this.btnReCalculate_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuPhasorDiagram,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(711, 24);
            this.menuStrip.TabIndex = 11;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNew,
            this.menuFileOpen,
            this.menuFileSave,
            this.menuFileSaveAs,
            this.menuFilePrint,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            // 
            // menuFileNew
            // 
            this.menuFileNew.Name = "menuFileNew";
            this.menuFileNew.Size = new System.Drawing.Size(114, 22);
            this.menuFileNew.Text = "New";
            this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
            // 
            // menuFileOpen
            // 
            this.menuFileOpen.Name = "menuFileOpen";
            this.menuFileOpen.Size = new System.Drawing.Size(114, 22);
            this.menuFileOpen.Text = "Open";
            this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
            // 
            // menuFileSave
            // 
            this.menuFileSave.Enabled = false;
            this.menuFileSave.Name = "menuFileSave";
            this.menuFileSave.Size = new System.Drawing.Size(114, 22);
            this.menuFileSave.Text = "Save";
            this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
            // 
            // menuFileSaveAs
            // 
            this.menuFileSaveAs.Name = "menuFileSaveAs";
            this.menuFileSaveAs.Size = new System.Drawing.Size(114, 22);
            this.menuFileSaveAs.Text = "Save As";
            this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
            // 
            // menuFilePrint
            // 
            this.menuFilePrint.Name = "menuFilePrint";
            this.menuFilePrint.Size = new System.Drawing.Size(114, 22);
            this.menuFilePrint.Text = "Print";
            this.menuFilePrint.Click += new System.EventHandler(this.menuFilePrint_Click);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Name = "menuFileExit";
            this.menuFileExit.Size = new System.Drawing.Size(114, 22);
            this.menuFileExit.Text = "Exit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuPhasorDiagram
            // 
            this.menuPhasorDiagram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewPhasorDiagram,
            this.menuItemViewCircuit});
            this.menuPhasorDiagram.Name = "menuPhasorDiagram";
            this.menuPhasorDiagram.Size = new System.Drawing.Size(44, 20);
            this.menuPhasorDiagram.Text = "View";
            // 
            // menuItemViewPhasorDiagram
            // 
            this.menuItemViewPhasorDiagram.CheckOnClick = true;
            this.menuItemViewPhasorDiagram.Name = "menuItemViewPhasorDiagram";
            this.menuItemViewPhasorDiagram.Size = new System.Drawing.Size(160, 22);
            this.menuItemViewPhasorDiagram.Text = "Phasor-Diagram";
            this.menuItemViewPhasorDiagram.Click += new System.EventHandler(this.menuItemViewPhasorDiagram_Click);
            // 
            // menuItemViewCircuit
            // 
            this.menuItemViewCircuit.CheckOnClick = true;
            this.menuItemViewCircuit.Name = "menuItemViewCircuit";
            this.menuItemViewCircuit.Size = new System.Drawing.Size(160, 22);
            this.menuItemViewCircuit.Text = "Circuit";
            this.menuItemViewCircuit.Click += new System.EventHandler(this.menuItemViewCircuit_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpView,
            this.menuItemHelpUpdates,
            this.menuItemHelpAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 20);
            this.menuHelp.Text = "Help";
            // 
            // menuItemHelpView
            // 
            this.menuItemHelpView.Name = "menuItemHelpView";
            this.menuItemHelpView.Size = new System.Drawing.Size(171, 22);
            this.menuItemHelpView.Text = "View Help";
            this.menuItemHelpView.Click += new System.EventHandler(this.menuItemHelpView_Click);
            // 
            // menuItemHelpUpdates
            // 
            this.menuItemHelpUpdates.Name = "menuItemHelpUpdates";
            this.menuItemHelpUpdates.Size = new System.Drawing.Size(171, 22);
            this.menuItemHelpUpdates.Text = "Check for Updates";
            this.menuItemHelpUpdates.Click += new System.EventHandler(this.menuItemHelpUpdates_Click);
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new System.Drawing.Size(171, 22);
            this.menuItemHelpAbout.Text = "About";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
            // 
            // toolTipFormula
            // 
            this.toolTipFormula.AutoPopDelay = 5000;
            this.toolTipFormula.InitialDelay = 150;
            this.toolTipFormula.ReshowDelay = 100;
            // 
            // lblReferenz1
            // 
            this.lblReferenz1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblReferenz1.AutoSize = true;
            this.lblReferenz1.Location = new System.Drawing.Point(8, 632);
            this.lblReferenz1.Name = "lblReferenz1";
            this.lblReferenz1.Size = new System.Drawing.Size(26, 13);
            this.lblReferenz1.TabIndex = 7;
            this.lblReferenz1.Text = "Set ";
            // 
            // editRefName
            // 
            this.editRefName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editRefName.Location = new System.Drawing.Point(55, 629);
            this.editRefName.Name = "editRefName";
            this.editRefName.Size = new System.Drawing.Size(53, 20);
            this.editRefName.TabIndex = 8;
            this.editRefName.Validating += new System.ComponentModel.CancelEventHandler(this.editRefName_Validating);
            // 
            // lblReferenz2
            // 
            this.lblReferenz2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblReferenz2.Location = new System.Drawing.Point(125, 632);
            this.lblReferenz2.Name = "lblReferenz2";
            this.lblReferenz2.Size = new System.Drawing.Size(231, 17);
            this.lblReferenz2.TabIndex = 7;
            this.lblReferenz2.Text = "as reference phasor an change magnitude to ";
            // 
            // editNewMagnitude
            // 
            this.editNewMagnitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editNewMagnitude.Location = new System.Drawing.Point(362, 629);
            this.editNewMagnitude.Name = "editNewMagnitude";
            this.editNewMagnitude.Size = new System.Drawing.Size(70, 20);
            this.editNewMagnitude.TabIndex = 9;
            this.editNewMagnitude.Validating += new System.ComponentModel.CancelEventHandler(this.editNewMagnitude_Validating);
            // 
            // btnSetReference
            // 
            this.btnSetReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetReference.Location = new System.Drawing.Point(612, 629);
            this.btnSetReference.Name = "btnSetReference";
            this.btnSetReference.Size = new System.Drawing.Size(93, 22);
            this.btnSetReference.TabIndex = 10;
            this.btnSetReference.Text = "Do it!";
            this.btnSetReference.UseVisualStyleBackColor = true;
            this.btnSetReference.Click += new System.EventHandler(this.btnSetReference_Click);
            // 
            // lblFormula
            // 
            this.lblFormula.AutoSize = true;
            this.lblFormula.Location = new System.Drawing.Point(4, 301);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(47, 13);
            this.lblFormula.TabIndex = 7;
            this.lblFormula.Text = "Formula:";
            // 
            // richTextBoxFormulas
            // 
            this.richTextBoxFormulas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxFormulas.ContextMenuStrip = this.contextMenuFormulas;
            this.richTextBoxFormulas.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxFormulas.Location = new System.Drawing.Point(6, 335);
            this.richTextBoxFormulas.Name = "richTextBoxFormulas";
            this.richTextBoxFormulas.ReadOnly = true;
            this.richTextBoxFormulas.Size = new System.Drawing.Size(700, 288);
            this.richTextBoxFormulas.TabIndex = 7;
            this.richTextBoxFormulas.TabStop = false;
            this.richTextBoxFormulas.Text = "";
            // 
            // contextMenuFormulas
            // 
            this.contextMenuFormulas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuFormulasDelete,
            this.contextMenuFormulasDeleteAll,
            this.contextMenuFormulasMove});
            this.contextMenuFormulas.Name = "contextMenuFormulas";
            this.contextMenuFormulas.Size = new System.Drawing.Size(177, 70);
            // 
            // contextMenuFormulasDelete
            // 
            this.contextMenuFormulasDelete.Name = "contextMenuFormulasDelete";
            this.contextMenuFormulasDelete.Size = new System.Drawing.Size(176, 22);
            this.contextMenuFormulasDelete.Text = "Delete";
            this.contextMenuFormulasDelete.Click += new System.EventHandler(this.contextMenuFormulasDelete_Click);
            // 
            // contextMenuFormulasDeleteAll
            // 
            this.contextMenuFormulasDeleteAll.Name = "contextMenuFormulasDeleteAll";
            this.contextMenuFormulasDeleteAll.Size = new System.Drawing.Size(176, 22);
            this.contextMenuFormulasDeleteAll.Text = "Delete All Formulas";
            this.contextMenuFormulasDeleteAll.Click += new System.EventHandler(this.contextMenuFormulasDeleteAll_Click);
            // 
            // contextMenuFormulasMove
            // 
            this.contextMenuFormulasMove.Name = "contextMenuFormulasMove";
            this.contextMenuFormulasMove.Size = new System.Drawing.Size(176, 22);
            this.contextMenuFormulasMove.Text = "Move To";
            this.contextMenuFormulasMove.Click += new System.EventHandler(this.contextMenuFormulasMove_Click);
            // 
            // textInfos
            // 
            this.textInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textInfos.BackColor = System.Drawing.Color.PapayaWhip;
            this.textInfos.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textInfos.Location = new System.Drawing.Point(310, 87);
            this.textInfos.Multiline = true;
            this.textInfos.Name = "textInfos";
            this.textInfos.ReadOnly = true;
            this.textInfos.Size = new System.Drawing.Size(395, 172);
            this.textInfos.TabIndex = 12;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelPosition});
            this.statusStrip.Location = new System.Drawing.Point(0, 657);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(711, 22);
            this.statusStrip.TabIndex = 13;
            this.statusStrip.Text = "statusStrip1";
            // 
            // statusLabelPosition
            // 
            this.statusLabelPosition.AutoSize = false;
            this.statusLabelPosition.BackColor = System.Drawing.SystemColors.Info;
            this.statusLabelPosition.Name = "statusLabelPosition";
            this.statusLabelPosition.Size = new System.Drawing.Size(120, 17);
            this.statusLabelPosition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 679);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.textInfos);
            this.Controls.Add(this.richTextBoxFormulas);
            this.Controls.Add(this.editNewMagnitude);
            this.Controls.Add(this.editRefName);
            this.Controls.Add(this.btnReCalculate);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.dataGridElements);
            this.Controls.Add(this.lblAngularFrequency);
            this.Controls.Add(this.lblReferenz2);
            this.Controls.Add(this.lblFormula);
            this.Controls.Add(this.lblReferenz1);
            this.Controls.Add(this.lblFrequency);
            this.Controls.Add(this.editOmega);
            this.Controls.Add(this.editFrequency);
            this.Controls.Add(this.lblElementList);
            this.Controls.Add(this.editFormula);
            this.Controls.Add(this.btnSetReference);
            this.Controls.Add(this.btnAdd);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.Text = "AC-Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridElements)).EndInit();
            this.contextMenuElements.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuFormulas.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox editFormula;
        private System.Windows.Forms.Label lblElementList;
        private System.Windows.Forms.TextBox editFrequency;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.DataGridView dataGridElements;
        private System.Windows.Forms.TextBox editOmega;
        private System.Windows.Forms.Label lblAngularFrequency;
        private System.Windows.Forms.ContextMenuStrip contextMenuElements;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddElement;
        private System.Windows.Forms.ToolStripMenuItem menuItemDeleteElement;
        private System.Windows.Forms.Button btnReCalculate;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuFileNew;
        private System.Windows.Forms.ToolStripMenuItem menuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuFileSave;
        private System.Windows.Forms.ToolTip toolTipFormula;
        private System.Windows.Forms.Label lblReferenz1;
        private System.Windows.Forms.TextBox editRefName;
        private System.Windows.Forms.Label lblReferenz2;
        private System.Windows.Forms.TextBox editNewMagnitude;
        private System.Windows.Forms.Button btnSetReference;
        private System.Windows.Forms.Label lblFormula;
        private System.Windows.Forms.ToolStripMenuItem menuPhasorDiagram;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewPhasorDiagram;
        private System.Windows.Forms.RichTextBox richTextBoxFormulas;
        private System.Windows.Forms.ToolStripMenuItem menuFilePrint;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewCircuit;
        private System.Windows.Forms.ToolStripMenuItem menuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpView;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuFileExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUnit;
        private System.Windows.Forms.TextBox textInfos;
        private System.Windows.Forms.ContextMenuStrip contextMenuFormulas;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFormulasDelete;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFormulasDeleteAll;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelPosition;
        private System.Windows.Forms.ToolStripMenuItem contextMenuFormulasMove;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpUpdates;
    }
}

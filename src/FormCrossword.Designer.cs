namespace puzzle_generator
{
    partial class FormCrossword
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCrossword));
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetToDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.upDownWidth = new System.Windows.Forms.NumericUpDown();
            this.panel5 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonZoomDefault = new System.Windows.Forms.Button();
            this.buttonOut = new System.Windows.Forms.Button();
            this.buttonIn = new System.Windows.Forms.Button();
            this.checkBoxShowNumbers = new System.Windows.Forms.CheckBox();
            this.labelError = new System.Windows.Forms.Label();
            this.buttonUpdateSolutionText = new System.Windows.Forms.Button();
            this.textBoxSolutionText = new System.Windows.Forms.TextBox();
            this.checkBoxShowSolutionText = new System.Windows.Forms.CheckBox();
            this.checkBoxVisibleChars = new System.Windows.Forms.CheckBox();
            this.textBoxVisibleChars = new System.Windows.Forms.TextBox();
            this.checkBoxShowLetters = new System.Windows.Forms.CheckBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tabWordSearch = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridViewWords = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuWordList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.swapColumnMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.convertMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sortMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonLibrary = new System.Windows.Forms.Button();
            this.buttonTools = new System.Windows.Forms.Button();
            this.labelCount = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonGenerate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewImages = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.buttonImageDelete = new System.Windows.Forms.Button();
            this.checkBoxEmptySpace = new System.Windows.Forms.CheckBox();
            this.buttonImageEdit = new System.Windows.Forms.Button();
            this.checkBoxRejectLonely = new System.Windows.Forms.CheckBox();
            this.buttonImageAdd = new System.Windows.Forms.Button();
            this.upDownHeight = new System.Windows.Forms.NumericUpDown();
            this.tabControlStatus = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.labelWords = new System.Windows.Forms.Label();
            this.labelUsedFields = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelLonelyWords = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelSharedFields = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.listViewUsed = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuSaveWords = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveWordListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.listViewUnused = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.crosswordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.crosswordBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).BeginInit();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tabWordSearch.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWords)).BeginInit();
            this.contextMenuWordList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).BeginInit();
            this.tabControlStatus.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.contextMenuSaveWords.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crosswordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crosswordBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.propertyGrid, "propertyGrid");
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToDefaultToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // resetToDefaultToolStripMenuItem
            // 
            resources.ApplyResources(this.resetToDefaultToolStripMenuItem, "resetToDefaultToolStripMenuItem");
            this.resetToDefaultToolStripMenuItem.Name = "resetToDefaultToolStripMenuItem";
            this.resetToDefaultToolStripMenuItem.Click += new System.EventHandler(this.resetToDefaultToolStripMenuItem_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // upDownWidth
            // 
            resources.ApplyResources(this.upDownWidth, "upDownWidth");
            this.upDownWidth.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.upDownWidth.Name = "upDownWidth";
            this.toolTip.SetToolTip(this.upDownWidth, resources.GetString("upDownWidth.ToolTip"));
            this.upDownWidth.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonZoomDefault);
            this.groupBox1.Controls.Add(this.buttonOut);
            this.groupBox1.Controls.Add(this.buttonIn);
            this.groupBox1.Controls.Add(this.checkBoxShowNumbers);
            this.groupBox1.Controls.Add(this.labelError);
            this.groupBox1.Controls.Add(this.buttonUpdateSolutionText);
            this.groupBox1.Controls.Add(this.textBoxSolutionText);
            this.groupBox1.Controls.Add(this.checkBoxShowSolutionText);
            this.groupBox1.Controls.Add(this.checkBoxVisibleChars);
            this.groupBox1.Controls.Add(this.textBoxVisibleChars);
            this.groupBox1.Controls.Add(this.checkBoxShowLetters);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonZoomDefault
            // 
            resources.ApplyResources(this.buttonZoomDefault, "buttonZoomDefault");
            this.buttonZoomDefault.Name = "buttonZoomDefault";
            this.toolTip.SetToolTip(this.buttonZoomDefault, resources.GetString("buttonZoomDefault.ToolTip"));
            this.buttonZoomDefault.UseVisualStyleBackColor = true;
            this.buttonZoomDefault.Click += new System.EventHandler(this.ZoomDefault_Click);
            // 
            // buttonOut
            // 
            resources.ApplyResources(this.buttonOut, "buttonOut");
            this.buttonOut.Name = "buttonOut";
            this.toolTip.SetToolTip(this.buttonOut, resources.GetString("buttonOut.ToolTip"));
            this.buttonOut.UseVisualStyleBackColor = true;
            this.buttonOut.Click += new System.EventHandler(this.ZoomOut_Click);
            // 
            // buttonIn
            // 
            resources.ApplyResources(this.buttonIn, "buttonIn");
            this.buttonIn.Name = "buttonIn";
            this.toolTip.SetToolTip(this.buttonIn, resources.GetString("buttonIn.ToolTip"));
            this.buttonIn.UseVisualStyleBackColor = true;
            this.buttonIn.Click += new System.EventHandler(this.ZoomIn_Click);
            // 
            // checkBoxShowNumbers
            // 
            resources.ApplyResources(this.checkBoxShowNumbers, "checkBoxShowNumbers");
            this.checkBoxShowNumbers.Name = "checkBoxShowNumbers";
            this.toolTip.SetToolTip(this.checkBoxShowNumbers, resources.GetString("checkBoxShowNumbers.ToolTip"));
            this.checkBoxShowNumbers.UseVisualStyleBackColor = true;
            this.checkBoxShowNumbers.CheckedChanged += new System.EventHandler(this.checkBoxShowNumbers_CheckedChanged);
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Name = "labelError";
            // 
            // buttonUpdateSolutionText
            // 
            resources.ApplyResources(this.buttonUpdateSolutionText, "buttonUpdateSolutionText");
            this.buttonUpdateSolutionText.Name = "buttonUpdateSolutionText";
            this.buttonUpdateSolutionText.UseVisualStyleBackColor = true;
            this.buttonUpdateSolutionText.Click += new System.EventHandler(this.buttonUpdateSolutionText_Click);
            // 
            // textBoxSolutionText
            // 
            this.textBoxSolutionText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.textBoxSolutionText, "textBoxSolutionText");
            this.textBoxSolutionText.Name = "textBoxSolutionText";
            this.textBoxSolutionText.TextChanged += new System.EventHandler(this.textBoxSolutionText_TextChanged);
            // 
            // checkBoxShowSolutionText
            // 
            resources.ApplyResources(this.checkBoxShowSolutionText, "checkBoxShowSolutionText");
            this.checkBoxShowSolutionText.Name = "checkBoxShowSolutionText";
            this.toolTip.SetToolTip(this.checkBoxShowSolutionText, resources.GetString("checkBoxShowSolutionText.ToolTip"));
            this.checkBoxShowSolutionText.UseVisualStyleBackColor = true;
            this.checkBoxShowSolutionText.CheckedChanged += new System.EventHandler(this.checkBoxShowSolutionText_CheckedChanged);
            // 
            // checkBoxVisibleChars
            // 
            resources.ApplyResources(this.checkBoxVisibleChars, "checkBoxVisibleChars");
            this.checkBoxVisibleChars.Checked = true;
            this.checkBoxVisibleChars.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVisibleChars.Name = "checkBoxVisibleChars";
            this.toolTip.SetToolTip(this.checkBoxVisibleChars, resources.GetString("checkBoxVisibleChars.ToolTip"));
            this.checkBoxVisibleChars.UseVisualStyleBackColor = true;
            this.checkBoxVisibleChars.CheckedChanged += new System.EventHandler(this.checkBoxVisibleChars_CheckedChanged);
            // 
            // textBoxVisibleChars
            // 
            resources.ApplyResources(this.textBoxVisibleChars, "textBoxVisibleChars");
            this.textBoxVisibleChars.Name = "textBoxVisibleChars";
            this.textBoxVisibleChars.TextChanged += new System.EventHandler(this.textBoxVisibleChars_TextChanged);
            // 
            // checkBoxShowLetters
            // 
            resources.ApplyResources(this.checkBoxShowLetters, "checkBoxShowLetters");
            this.checkBoxShowLetters.Checked = true;
            this.checkBoxShowLetters.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowLetters.Name = "checkBoxShowLetters";
            this.toolTip.SetToolTip(this.checkBoxShowLetters, resources.GetString("checkBoxShowLetters.ToolTip"));
            this.checkBoxShowLetters.UseVisualStyleBackColor = true;
            this.checkBoxShowLetters.CheckedChanged += new System.EventHandler(this.checkBoxShowLetters_CheckedChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.SupportMultiDottedExtensions = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabWordSearch, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.pictureBox);
            this.panel2.Name = "panel2";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // tabWordSearch
            // 
            this.tabWordSearch.Controls.Add(this.tabPage1);
            this.tabWordSearch.Controls.Add(this.tabPage2);
            this.tabWordSearch.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabWordSearch, "tabWordSearch");
            this.tabWordSearch.Name = "tabWordSearch";
            this.tabWordSearch.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewWords);
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewWords
            // 
            this.dataGridViewWords.AllowDrop = true;
            this.dataGridViewWords.AllowUserToResizeRows = false;
            this.dataGridViewWords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewWords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dataGridViewWords.ContextMenuStrip = this.contextMenuWordList;
            resources.ApplyResources(this.dataGridViewWords, "dataGridViewWords");
            this.dataGridViewWords.Name = "dataGridViewWords";
            this.dataGridViewWords.RowHeadersVisible = false;
            this.dataGridViewWords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewWords.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.UpdateWordsCount);
            this.dataGridViewWords.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.UpdateWordsCount);
            this.dataGridViewWords.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewWords_DragDrop);
            this.dataGridViewWords.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewWords_DragEnter);
            this.dataGridViewWords.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewWords_MouseDown);
            this.dataGridViewWords.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewWords_MouseMove);
            // 
            // Column1
            // 
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            // 
            // contextMenuWordList
            // 
            this.contextMenuWordList.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuWordList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.swapColumnMenu,
            this.convertMenu,
            this.sortMenu});
            this.contextMenuWordList.Name = "contextMenuStripWords";
            resources.ApplyResources(this.contextMenuWordList, "contextMenuWordList");
            // 
            // swapColumnMenu
            // 
            this.swapColumnMenu.AutoToolTip = true;
            resources.ApplyResources(this.swapColumnMenu, "swapColumnMenu");
            this.swapColumnMenu.Name = "swapColumnMenu";
            this.swapColumnMenu.Click += new System.EventHandler(this.swapColumnMenu_Click);
            // 
            // convertMenu
            // 
            this.convertMenu.AutoToolTip = true;
            resources.ApplyResources(this.convertMenu, "convertMenu");
            this.convertMenu.Name = "convertMenu";
            this.convertMenu.Click += new System.EventHandler(this.convertMenu_Click);
            // 
            // sortMenu
            // 
            this.sortMenu.AutoToolTip = true;
            resources.ApplyResources(this.sortMenu, "sortMenu");
            this.sortMenu.Name = "sortMenu";
            this.sortMenu.Click += new System.EventHandler(this.sortMenu_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonLibrary);
            this.panel1.Controls.Add(this.buttonTools);
            this.panel1.Controls.Add(this.labelCount);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this.buttonRemove);
            this.panel1.Controls.Add(this.buttonExport);
            this.panel1.Controls.Add(this.buttonImport);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // buttonLibrary
            // 
            resources.ApplyResources(this.buttonLibrary, "buttonLibrary");
            this.buttonLibrary.Name = "buttonLibrary";
            this.toolTip.SetToolTip(this.buttonLibrary, resources.GetString("buttonLibrary.ToolTip"));
            this.buttonLibrary.UseVisualStyleBackColor = true;
            this.buttonLibrary.Click += new System.EventHandler(this.LibraryMenu_Click);
            // 
            // buttonTools
            // 
            resources.ApplyResources(this.buttonTools, "buttonTools");
            this.buttonTools.Name = "buttonTools";
            this.toolTip.SetToolTip(this.buttonTools, resources.GetString("buttonTools.ToolTip"));
            this.buttonTools.UseVisualStyleBackColor = true;
            this.buttonTools.Click += new System.EventHandler(this.buttonTools_Click);
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.Name = "labelCount";
            this.toolTip.SetToolTip(this.labelCount, resources.GetString("labelCount.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.toolTip.SetToolTip(this.buttonClear, resources.GetString("buttonClear.ToolTip"));
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.Name = "buttonRemove";
            this.toolTip.SetToolTip(this.buttonRemove, resources.GetString("buttonRemove.ToolTip"));
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.toolTip.SetToolTip(this.buttonExport, resources.GetString("buttonExport.ToolTip"));
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.toolTip.SetToolTip(this.buttonImport, resources.GetString("buttonImport.ToolTip"));
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.tabControlStatus);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonGenerate);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.listViewImages);
            this.groupBox2.Controls.Add(this.buttonImageDelete);
            this.groupBox2.Controls.Add(this.checkBoxEmptySpace);
            this.groupBox2.Controls.Add(this.buttonImageEdit);
            this.groupBox2.Controls.Add(this.checkBoxRejectLonely);
            this.groupBox2.Controls.Add(this.buttonImageAdd);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.upDownWidth);
            this.groupBox2.Controls.Add(this.upDownHeight);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // buttonGenerate
            // 
            resources.ApplyResources(this.buttonGenerate, "buttonGenerate");
            this.buttonGenerate.Name = "buttonGenerate";
            this.buttonGenerate.UseVisualStyleBackColor = true;
            this.buttonGenerate.Click += new System.EventHandler(this.buttonGenerate_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // listViewImages
            // 
            resources.ApplyResources(this.listViewImages, "listViewImages");
            this.listViewImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.listViewImages.FullRowSelect = true;
            this.listViewImages.GridLines = true;
            this.listViewImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewImages.HideSelection = false;
            this.listViewImages.MultiSelect = false;
            this.listViewImages.Name = "listViewImages";
            this.listViewImages.UseCompatibleStateImageBehavior = false;
            this.listViewImages.View = System.Windows.Forms.View.Details;
            this.listViewImages.DoubleClick += new System.EventHandler(this.buttonImageEdit_Click);
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // buttonImageDelete
            // 
            resources.ApplyResources(this.buttonImageDelete, "buttonImageDelete");
            this.buttonImageDelete.Name = "buttonImageDelete";
            this.toolTip.SetToolTip(this.buttonImageDelete, resources.GetString("buttonImageDelete.ToolTip"));
            this.buttonImageDelete.UseVisualStyleBackColor = true;
            this.buttonImageDelete.Click += new System.EventHandler(this.buttonImageDelete_Click);
            // 
            // checkBoxEmptySpace
            // 
            resources.ApplyResources(this.checkBoxEmptySpace, "checkBoxEmptySpace");
            this.checkBoxEmptySpace.Name = "checkBoxEmptySpace";
            this.toolTip.SetToolTip(this.checkBoxEmptySpace, resources.GetString("checkBoxEmptySpace.ToolTip"));
            this.checkBoxEmptySpace.UseVisualStyleBackColor = true;
            // 
            // buttonImageEdit
            // 
            resources.ApplyResources(this.buttonImageEdit, "buttonImageEdit");
            this.buttonImageEdit.Name = "buttonImageEdit";
            this.toolTip.SetToolTip(this.buttonImageEdit, resources.GetString("buttonImageEdit.ToolTip"));
            this.buttonImageEdit.UseVisualStyleBackColor = true;
            this.buttonImageEdit.Click += new System.EventHandler(this.buttonImageEdit_Click);
            // 
            // checkBoxRejectLonely
            // 
            resources.ApplyResources(this.checkBoxRejectLonely, "checkBoxRejectLonely");
            this.checkBoxRejectLonely.Name = "checkBoxRejectLonely";
            this.toolTip.SetToolTip(this.checkBoxRejectLonely, resources.GetString("checkBoxRejectLonely.ToolTip"));
            this.checkBoxRejectLonely.UseVisualStyleBackColor = true;
            // 
            // buttonImageAdd
            // 
            resources.ApplyResources(this.buttonImageAdd, "buttonImageAdd");
            this.buttonImageAdd.Name = "buttonImageAdd";
            this.toolTip.SetToolTip(this.buttonImageAdd, resources.GetString("buttonImageAdd.ToolTip"));
            this.buttonImageAdd.UseVisualStyleBackColor = true;
            this.buttonImageAdd.Click += new System.EventHandler(this.buttonImageAdd_Click);
            // 
            // upDownHeight
            // 
            resources.ApplyResources(this.upDownHeight, "upDownHeight");
            this.upDownHeight.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.upDownHeight.Name = "upDownHeight";
            this.toolTip.SetToolTip(this.upDownHeight, resources.GetString("upDownHeight.ToolTip"));
            this.upDownHeight.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // tabControlStatus
            // 
            resources.ApplyResources(this.tabControlStatus, "tabControlStatus");
            this.tabControlStatus.Controls.Add(this.tabPage5);
            this.tabControlStatus.Controls.Add(this.tabPage6);
            this.tabControlStatus.Controls.Add(this.tabPage7);
            this.tabControlStatus.Name = "tabControlStatus";
            this.tabControlStatus.SelectedIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.labelWords);
            this.tabPage5.Controls.Add(this.labelUsedFields);
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.labelLonelyWords);
            this.tabPage5.Controls.Add(this.label3);
            this.tabPage5.Controls.Add(this.labelSharedFields);
            this.tabPage5.Controls.Add(this.labelDuration);
            this.tabPage5.Controls.Add(this.label9);
            this.tabPage5.Controls.Add(this.label6);
            this.tabPage5.Controls.Add(this.label7);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // labelWords
            // 
            resources.ApplyResources(this.labelWords, "labelWords");
            this.labelWords.Name = "labelWords";
            // 
            // labelUsedFields
            // 
            resources.ApplyResources(this.labelUsedFields, "labelUsedFields");
            this.labelUsedFields.Name = "labelUsedFields";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // labelLonelyWords
            // 
            resources.ApplyResources(this.labelLonelyWords, "labelLonelyWords");
            this.labelLonelyWords.Name = "labelLonelyWords";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelSharedFields
            // 
            resources.ApplyResources(this.labelSharedFields, "labelSharedFields");
            this.labelSharedFields.Name = "labelSharedFields";
            // 
            // labelDuration
            // 
            resources.ApplyResources(this.labelDuration, "labelDuration");
            this.labelDuration.Name = "labelDuration";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.listViewUsed);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // listViewUsed
            // 
            this.listViewUsed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4});
            this.listViewUsed.ContextMenuStrip = this.contextMenuSaveWords;
            resources.ApplyResources(this.listViewUsed, "listViewUsed");
            this.listViewUsed.FullRowSelect = true;
            this.listViewUsed.GridLines = true;
            this.listViewUsed.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewUsed.MultiSelect = false;
            this.listViewUsed.Name = "listViewUsed";
            this.listViewUsed.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewUsed.UseCompatibleStateImageBehavior = false;
            this.listViewUsed.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // contextMenuSaveWords
            // 
            this.contextMenuSaveWords.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.contextMenuSaveWords.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveWordListToolStripMenuItem});
            this.contextMenuSaveWords.Name = "contextMenuSaveWords";
            resources.ApplyResources(this.contextMenuSaveWords, "contextMenuSaveWords");
            // 
            // saveWordListToolStripMenuItem
            // 
            resources.ApplyResources(this.saveWordListToolStripMenuItem, "saveWordListToolStripMenuItem");
            this.saveWordListToolStripMenuItem.Name = "saveWordListToolStripMenuItem";
            this.saveWordListToolStripMenuItem.Click += new System.EventHandler(this.saveWordListToolStripMenuItem_Click);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.listViewUnused);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // listViewUnused
            // 
            this.listViewUnused.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader6});
            this.listViewUnused.ContextMenuStrip = this.contextMenuSaveWords;
            resources.ApplyResources(this.listViewUnused, "listViewUnused");
            this.listViewUnused.FullRowSelect = true;
            this.listViewUnused.GridLines = true;
            this.listViewUnused.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewUnused.Name = "listViewUnused";
            this.listViewUnused.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewUnused.UseCompatibleStateImageBehavior = false;
            this.listViewUnused.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.propertyGrid);
            this.tabPage3.Controls.Add(this.panel5);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "exclamation.png");
            this.imageList.Images.SetKeyName(1, "exclamation_octagon_fram.png");
            this.imageList.Images.SetKeyName(2, "help.png");
            this.imageList.Images.SetKeyName(3, "number_1.png");
            this.imageList.Images.SetKeyName(4, "number_2.png");
            this.imageList.Images.SetKeyName(5, "number_3.png");
            this.imageList.Images.SetKeyName(6, "yes.png");
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 12000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = "Erklärung:";
            // 
            // crosswordBindingSource
            // 
            this.crosswordBindingSource.DataSource = typeof(puzzle_generator.Crossword);
            // 
            // crosswordBindingSource1
            // 
            this.crosswordBindingSource1.DataSource = typeof(puzzle_generator.Crossword);
            // 
            // FormCrossword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormCrossword";
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).EndInit();
            this.panel5.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tabWordSearch.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewWords)).EndInit();
            this.contextMenuWordList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).EndInit();
            this.tabControlStatus.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.contextMenuSaveWords.ResumeLayout(false);
            this.tabPage7.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.crosswordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crosswordBindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem resetToDefaultToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown upDownWidth;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxShowLetters;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TabControl tabWordSearch;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonGenerate;
        private System.Windows.Forms.CheckBox checkBoxRejectLonely;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown upDownHeight;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.CheckBox checkBoxVisibleChars;
        private System.Windows.Forms.TextBox textBoxVisibleChars;
        private System.Windows.Forms.DataGridView dataGridViewWords;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxEmptySpace;
        private System.Windows.Forms.TextBox textBoxSolutionText;
        private System.Windows.Forms.CheckBox checkBoxShowSolutionText;
        private System.Windows.Forms.Button buttonUpdateSolutionText;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Button buttonImageDelete;
        private System.Windows.Forms.Button buttonImageEdit;
        private System.Windows.Forms.Button buttonImageAdd;
        private System.Windows.Forms.ListView listViewImages;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.BindingSource crosswordBindingSource;
        private System.Windows.Forms.BindingSource crosswordBindingSource1;
        private System.Windows.Forms.ListView listViewUsed;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.TabControl tabControlStatus;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label labelWords;
        private System.Windows.Forms.Label labelUsedFields;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelLonelyWords;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelSharedFields;
        private System.Windows.Forms.Label labelDuration;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.ListView listViewUnused;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ContextMenuStrip contextMenuSaveWords;
        private System.Windows.Forms.ToolStripMenuItem saveWordListToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuWordList;
        private System.Windows.Forms.ToolStripMenuItem swapColumnMenu;
        private System.Windows.Forms.ToolStripMenuItem convertMenu;
        private System.Windows.Forms.ToolStripMenuItem sortMenu;
        private System.Windows.Forms.Button buttonTools;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.CheckBox checkBoxShowNumbers;
        private System.Windows.Forms.Button buttonZoomDefault;
        private System.Windows.Forms.Button buttonOut;
        private System.Windows.Forms.Button buttonIn;
        private System.Windows.Forms.Button buttonLibrary;
    }
}

namespace puzzle_generator
{
    partial class FormBox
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
            this.labelPosition = new System.Windows.Forms.Label();
            this.upDownX = new System.Windows.Forms.NumericUpDown();
            this.upDownY = new System.Windows.Forms.NumericUpDown();
            this.labelSize = new System.Windows.Forms.Label();
            this.upDownWidth = new System.Windows.Forms.NumericUpDown();
            this.upDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelImage = new System.Windows.Forms.Label();
            this.textBoxImage = new System.Windows.Forms.TextBox();
            this.buttonImage = new System.Windows.Forms.Button();
            this.labelSizeMode = new System.Windows.Forms.Label();
            this.comboBoxSizeMode = new System.Windows.Forms.ComboBox();
            this.labelSizeModeDescription = new System.Windows.Forms.Label();
            this.checkBoxFill = new System.Windows.Forms.CheckBox();
            this.buttonBackgroundColor = new System.Windows.Forms.Button();
            this.checkBoxBorder = new System.Windows.Forms.CheckBox();
            this.buttonBorderColor = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.upDownX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new System.Drawing.Point(12, 16);
            this.labelPosition.Text = "Column / row:";
            this.labelPosition.Name = "labelPosition";
            // 
            // upDownX
            // 
            this.upDownX.Location = new System.Drawing.Point(110, 12);
            this.upDownX.Size = new System.Drawing.Size(60, 20);
            this.upDownX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownX.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownX.Name = "upDownX";
            // 
            // upDownY
            // 
            this.upDownY.Location = new System.Drawing.Point(180, 12);
            this.upDownY.Size = new System.Drawing.Size(60, 20);
            this.upDownY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownY.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownY.Name = "upDownY";
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(12, 44);
            this.labelSize.Text = "Width / height:";
            this.labelSize.Name = "labelSize";
            // 
            // upDownWidth
            // 
            this.upDownWidth.Location = new System.Drawing.Point(110, 40);
            this.upDownWidth.Size = new System.Drawing.Size(60, 20);
            this.upDownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownWidth.Name = "upDownWidth";
            // 
            // upDownHeight
            // 
            this.upDownHeight.Location = new System.Drawing.Point(180, 40);
            this.upDownHeight.Size = new System.Drawing.Size(60, 20);
            this.upDownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownHeight.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownHeight.Name = "upDownHeight";
            // 
            // labelImage
            // 
            this.labelImage.AutoSize = true;
            this.labelImage.Location = new System.Drawing.Point(12, 76);
            this.labelImage.Text = "Picture:";
            this.labelImage.Name = "labelImage";
            // 
            // textBoxImage
            // 
            this.textBoxImage.Location = new System.Drawing.Point(110, 72);
            this.textBoxImage.ReadOnly = true;
            this.textBoxImage.Size = new System.Drawing.Size(220, 20);
            this.textBoxImage.Name = "textBoxImage";
            // 
            // buttonImage
            // 
            this.buttonImage.Location = new System.Drawing.Point(336, 70);
            this.buttonImage.Size = new System.Drawing.Size(80, 24);
            this.buttonImage.Text = "Choose...";
            this.buttonImage.Name = "buttonImage";
            this.buttonImage.Click += new System.EventHandler(this.buttonImage_Click);
            // 
            // labelSizeMode
            // 
            this.labelSizeMode.AutoSize = true;
            this.labelSizeMode.Location = new System.Drawing.Point(12, 106);
            this.labelSizeMode.Text = "Size mode:";
            this.labelSizeMode.Name = "labelSizeMode";
            // 
            // comboBoxSizeMode
            // 
            this.comboBoxSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSizeMode.Location = new System.Drawing.Point(110, 102);
            this.comboBoxSizeMode.Size = new System.Drawing.Size(220, 21);
            this.comboBoxSizeMode.Name = "comboBoxSizeMode";
            this.comboBoxSizeMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxSizeMode_SelectedIndexChanged);
            // 
            // labelSizeModeDescription
            // 
            this.labelSizeModeDescription.Location = new System.Drawing.Point(110, 128);
            this.labelSizeModeDescription.Size = new System.Drawing.Size(306, 44);
            this.labelSizeModeDescription.Name = "labelSizeModeDescription";
            // 
            // checkBoxFill
            // 
            this.checkBoxFill.AutoSize = true;
            this.checkBoxFill.Location = new System.Drawing.Point(12, 180);
            this.checkBoxFill.Text = "Fill with background colour";
            this.checkBoxFill.Name = "checkBoxFill";
            // 
            // buttonBackgroundColor
            // 
            this.buttonBackgroundColor.Location = new System.Drawing.Point(220, 176);
            this.buttonBackgroundColor.Size = new System.Drawing.Size(80, 24);
            this.buttonBackgroundColor.Text = "Colour...";
            this.buttonBackgroundColor.Name = "buttonBackgroundColor";
            this.buttonBackgroundColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // checkBoxBorder
            // 
            this.checkBoxBorder.AutoSize = true;
            this.checkBoxBorder.Location = new System.Drawing.Point(12, 210);
            this.checkBoxBorder.Text = "Draw border";
            this.checkBoxBorder.Name = "checkBoxBorder";
            // 
            // buttonBorderColor
            // 
            this.buttonBorderColor.Location = new System.Drawing.Point(220, 206);
            this.buttonBorderColor.Size = new System.Drawing.Size(80, 24);
            this.buttonBorderColor.Text = "Colour...";
            this.buttonBorderColor.Name = "buttonBorderColor";
            this.buttonBorderColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(250, 246);
            this.buttonOK.Size = new System.Drawing.Size(80, 26);
            this.buttonOK.Text = "OK";
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(336, 246);
            this.buttonCancel.Size = new System.Drawing.Size(80, 26);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Name = "buttonCancel";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Pictures (*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.tif|All files (*.*)|*.*";
            // 
            // colorDialog
            // 
            // 
            // FormBox
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(430, 284);
            this.Controls.Add(this.labelPosition);
            this.Controls.Add(this.upDownX);
            this.Controls.Add(this.upDownY);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.upDownWidth);
            this.Controls.Add(this.upDownHeight);
            this.Controls.Add(this.labelImage);
            this.Controls.Add(this.textBoxImage);
            this.Controls.Add(this.buttonImage);
            this.Controls.Add(this.labelSizeMode);
            this.Controls.Add(this.comboBoxSizeMode);
            this.Controls.Add(this.labelSizeModeDescription);
            this.Controls.Add(this.checkBoxFill);
            this.Controls.Add(this.buttonBackgroundColor);
            this.Controls.Add(this.checkBoxBorder);
            this.Controls.Add(this.buttonBorderColor);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image box";
            ((System.ComponentModel.ISupportInitialize)(this.upDownX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.NumericUpDown upDownX;
        private System.Windows.Forms.NumericUpDown upDownY;
        private System.Windows.Forms.Label labelSize;
        private System.Windows.Forms.NumericUpDown upDownWidth;
        private System.Windows.Forms.NumericUpDown upDownHeight;
        private System.Windows.Forms.Label labelImage;
        private System.Windows.Forms.TextBox textBoxImage;
        private System.Windows.Forms.Button buttonImage;
        private System.Windows.Forms.Label labelSizeMode;
        private System.Windows.Forms.ComboBox comboBoxSizeMode;
        private System.Windows.Forms.Label labelSizeModeDescription;
        private System.Windows.Forms.CheckBox checkBoxFill;
        private System.Windows.Forms.Button buttonBackgroundColor;
        private System.Windows.Forms.CheckBox checkBoxBorder;
        private System.Windows.Forms.Button buttonBorderColor;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}

namespace puzzle_generator
{
    partial class FormMain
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exportImagesMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exportRtfMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDocxMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.formCrossword = new puzzle_generator.FormCrossword();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveDocumentDialog = new System.Windows.Forms.SaveFileDialog();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportImagesMenu,
            this.exportRtfMenu,
            this.exportDocxMenu,
            this.printMenu});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // exportImagesMenu
            // 
            this.exportImagesMenu.Name = "exportImagesMenu";
            this.exportImagesMenu.Text = "Export &images...";
            this.exportImagesMenu.Click += new System.EventHandler(this.exportImagesMenu_Click);
            // 
            // exportRtfMenu
            // 
            this.exportRtfMenu.Name = "exportRtfMenu";
            this.exportRtfMenu.Text = "Export &RTF...";
            this.exportRtfMenu.Click += new System.EventHandler(this.exportRtfMenu_Click);
            // 
            // exportDocxMenu
            // 
            this.exportDocxMenu.Name = "exportDocxMenu";
            this.exportDocxMenu.Text = "Export &Word...";
            this.exportDocxMenu.Click += new System.EventHandler(this.exportDocxMenu_Click);
            // 
            // printMenu
            // 
            this.printMenu.Name = "printMenu";
            this.printMenu.Text = "&Print...";
            this.printMenu.Click += new System.EventHandler(this.printMenu_Click);
            // 
            // formCrossword
            // 
            this.formCrossword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formCrossword.Name = "formCrossword";
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif)|*.tif";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printDocument;
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(1180, 744);
            this.Controls.Add(this.formCrossword);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.Text = "Puzzle generator";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem exportImagesMenu;
        private System.Windows.Forms.ToolStripMenuItem exportRtfMenu;
        private System.Windows.Forms.ToolStripMenuItem exportDocxMenu;
        private System.Windows.Forms.ToolStripMenuItem printMenu;
        private puzzle_generator.FormCrossword formCrossword;
        private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private System.Windows.Forms.SaveFileDialog saveDocumentDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
    }
}

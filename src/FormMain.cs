/*
 * Routes the File menu to Program.g_Puzzle: image export, RTF and Word export, and printing, all
 * at ExportDpi. RTF and Word export share SaveDocument, which takes the puzzle's save method and
 * calls it with the chosen path. Printing counts pages in printPageNo, which BeginPrint resets for
 * each job and PrintPage advances.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace puzzle_generator
{
    /// <summary>
    /// Main window: hosts the crossword editor and exports or prints Program.g_Puzzle.
    /// </summary>
    public partial class FormMain : Form
    {
        /// Resolution of the exported images, documents and printed pages.
        private const float ExportDpi = 300f;
        private int printPageNo;

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the puzzle image under fileName; the solution and extra images go beside it with
        /// the same extension.
        /// </summary>
        private void ExportImages(string fileName)
        {
            // Example: for C:\out\puzzle.png the other two files go to C:\out, named by
            // ExportNameSolution and ExportNameExtra plus .png, so all three images share one
            // format.
            string folder = Path.GetDirectoryName(fileName);
            string ext = Path.GetExtension(fileName);
            Program.g_Puzzle.SavePuzzle(fileName, Path.Combine(folder, strings.ExportNameSolution + ext),
                Path.Combine(folder, strings.ExportNameExtra + ext), ExportDpi);
        }

        private void exportImagesMenu_Click(object sender, EventArgs e)
        {
            saveImageDialog.FileName = strings.ExportNamePuzzle;
            if (saveImageDialog.ShowDialog(this) == DialogResult.OK)
                ExportImages(saveImageDialog.FileName);
        }

        private void exportRtfMenu_Click(object sender, EventArgs e)
        {
            SaveDocument(strings.SaveFileDialogRtfFilter, strings.SaveFileDialogRtfTitle, Program.g_Puzzle.SavePuzzleRtf);
        }

        private void exportDocxMenu_Click(object sender, EventArgs e)
        {
            SaveDocument(strings.SaveFileDialogDocxFilter, strings.SaveFileDialogDocxTitle, Program.g_Puzzle.SavePuzzleDocx);
        }

        private void SaveDocument(string filter, string title, Action<string, float> save)
        {
            saveDocumentDialog.Filter = filter;
            saveDocumentDialog.Title = title;
            saveDocumentDialog.FileName = strings.ExportNamePuzzle;
            // The chosen path and ExportDpi are passed to the puzzle method; cancelling the dialog
            // writes nothing.
            if (saveDocumentDialog.ShowDialog(this) == DialogResult.OK)
                save(saveDocumentDialog.FileName, ExportDpi);
        }

        private void printMenu_Click(object sender, EventArgs e)
        {
            if (printDialog.ShowDialog(this) == DialogResult.OK)
                printDocument.Print();
        }

        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Each print job starts again at page 1, even if an earlier job stopped part way
            // through.
            printPageNo = 1;
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            bool more = Program.g_Puzzle.PrintPage(e.Graphics, printPageNo, e.MarginBounds, true, true, ExportDpi);
            // The counter advances only when PrintPage reports more, because && short-circuits.
            // With NumPrintPages 3, pages 1 to 3 print; after page 3 the counter becomes 4 and
            // printing stops.
            e.HasMorePages = more && ++printPageNo <= Program.g_Puzzle.NumPrintPages;
        }
    }
}

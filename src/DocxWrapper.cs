/*
 * Writes a puzzle sheet as a Word package through the Open XML SDK. Each constructor creates the
 * file, then appends titles, text, pictures, page breaks and a clue table in a fixed order, and
 * the package is closed when its using block ends. Create must run first because it sets mainPart
 * and body, which every Insert method writes into. The Insert methods share the current field as
 * the open paragraph: a title leaves it open so the next text or picture joins it, and every other
 * Insert method closes it. imageId counts pictures across the document so each drawing gets its
 * own id.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace puzzle_generator
{
    #region DocxWrapper

    /// <summary>
    /// Builds and writes a whole Word document in the constructor, with the same content and order
    /// as the matching RtfWrapper constructor.
    /// </summary>
    class DocxWrapper
    {
        // Titles and table headers take the third colour of the RTF colour table (red).
        private const string titleColor = "FF0000";
        private MainDocumentPart mainPart;
        private Body body;
        private Paragraph current;
        private uint imageId;

        /// <summary>
        /// Word search sheet: introduction and puzzle on the first page, the solution on the
        /// second, the word list on the third.
        /// </summary>
        public DocxWrapper(string fileName, Bitmap imgPuzzle, Bitmap imgSolution,
            int numWords, int puzzleWidth, int puzzleHeight, string[] words, bool IsUnitTest)
        {
            // A null list becomes empty, so the last paragraph is an empty line instead of
            // string.Join throwing on null.
            if (words == null)
                words = new string[] { };

            // The package is saved and closed when this block disposes it.
            using (WordprocessingDocument doc = Create(fileName))
            {
                InsertTitle(strings.DocWordSearchTitle);
                InsertText(string.Format(strings.DocWordSearchIntroduction, GetDate(IsUnitTest), numWords, puzzleWidth, puzzleHeight));
                // An empty string still yields one empty Text run, so this adds a blank line
                // before the picture.
                InsertText("");
                InsertImage(imgPuzzle);
                InsertPageBreak();
                InsertTitle(strings.DocWordSearchSolutiontTitle);
                InsertImage(imgSolution);
                InsertPageBreak();
                InsertTitle(strings.DocWordSearchExtraTitle);
                InsertText(string.Join(", ", words));
            }
        }

        /// <summary>
        /// Crossword sheet: puzzle and extra picture on page one, the numbered clue table on page
        /// two, the solution picture and solution text on page three.
        /// </summary>
        public DocxWrapper(string fileName, Bitmap imgPuzzle, Bitmap imgSolution, Bitmap imgExtra,
            int numWords, int puzzleWidth, int puzzleHeight, string[] questions, string[] answers, string solutionText, bool IsUnitTest)
        {
            using (WordprocessingDocument doc = Create(fileName))
            {
                InsertTitle(strings.DocCrosswordTitle);
                InsertText(string.Format(strings.DocCrosswordIntroduction, GetDate(IsUnitTest), numWords, puzzleWidth, puzzleHeight));
                InsertText("");
                InsertImage(imgPuzzle);
                InsertText("");
                InsertText(strings.DocCrosswordExtra1);
                InsertImage(imgExtra);
                InsertPageBreak();
                InsertTitle(strings.DocCrosswordExtra2);
                InsertText("");
                // questions and answers are read at the same index, so answers needs at least as
                // many entries as questions.
                InsertTable(questions, answers);
                InsertPageBreak();
                InsertTitle(strings.DocCrosswordSolutionTitle);
                InsertImage(imgSolution);
                InsertText("");
                InsertText(strings.DocCrosswordExtra1 + " " + solutionText);
            }
        }

        private static string GetDate(bool IsUnitTest)
        {
            // Under unit test the date is a fixed string, so the document text does not depend on
            // the day it is made; otherwise today's date is written as year-month-day.
            return IsUnitTest ? "3000-23-23" : DateTime.Now.ToString("yyyy-MM-dd");
        }

        private WordprocessingDocument Create(string fileName)
        {
            WordprocessingDocument doc = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document);
            doc.PackageProperties.Subject = strings.DocSubject;
            doc.PackageProperties.Keywords = strings.DocKeywords;
            doc.PackageProperties.Description = strings.DocDescription;
            doc.PackageProperties.Category = strings.DocCategory;
            // mainPart and body are kept in fields because every Insert method appends to them;
            // the body is wrapped in the Document here, so paragraphs appended later end up in the
            // main part.
            mainPart = doc.AddMainDocumentPart();
            body = new Body();
            mainPart.Document = new Document(body);
            return doc;
        }

        /// <summary>
        /// The open paragraph: a title stays open, so the next text follows it after a line break.
        /// </summary>
        private Paragraph Current()
        {
            // The paragraph is only created when something is written, and it is appended to the
            // body at once so later content follows it.
            if (current == null)
                current = body.AppendChild(new Paragraph());
            return current;
        }

        private static Run TextRun(string text, int size, bool bold, string color)
        {
            // Every run uses Arial; bold and colour are added only when asked for, and FontSize
            // counts half-points, so a size of 12 is written as "24".
            RunProperties props = new RunProperties(new RunFonts { Ascii = "Arial", HighAnsi = "Arial" });
            if (bold) props.Append(new Bold());
            if (color != null) props.Append(new DocumentFormat.OpenXml.Wordprocessing.Color { Val = color });
            props.Append(new FontSize { Val = (size * 2).ToString() });
            Run run = new Run(props);
            // Line breaks in the text become breaks in the run.
            string[] lines = (text ?? "").Replace("\r", "").Split('\n');
            // Carriage returns are dropped first so Windows line ends split only once: "a\r\nb"
            // gives Text "a", a Break, then Text "b".
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.Append(new Break());
                // Preserve keeps leading, trailing and repeated spaces that Word would otherwise
                // collapse.
                run.Append(new Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return run;
        }

        private void InsertTitle(string title)
        {
            // The title ends with a line break and current stays set, so the next Insert call
            // continues this paragraph on the following line.
            Current().Append(TextRun(title, 12, true, titleColor), new Run(new Break()));
        }

        private void InsertText(string text)
        {
            Current().Append(TextRun(text, 11, false, null));
            // Clearing current closes the paragraph; the next insert starts a new one.
            current = null;
        }

        private void InsertPageBreak()
        {
            // The page break gets a paragraph of its own, appended after any title paragraph that
            // is still open.
            body.Append(new Paragraph(new Run(new Break { Type = BreakValues.Page })));
            current = null;
        }

        private TableCell Cell(Run run, int width)
        {
            // Each cell wraps its run in a paragraph because a Word table cell must contain one;
            // Dxa widths are twentieths of a point.
            return new TableCell(new TableCellProperties(new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = width.ToString() }),
                new Paragraph(run));
        }

        private void InsertTable(string[] questions, string[] answers)
        {
            // The first column is 2 cm wide, the other two share the rest of 16 cm.
            int[] widths = { 1134, 3969, 3969 };
            BorderValues single = BorderValues.Single;
            // Border size 4 is in eighths of a point, giving half-point single lines around the
            // table and between all cells.
            Table table = new Table(new TableProperties(
                new TableJustification { Val = TableRowAlignmentValues.Left },
                new TableBorders(new TopBorder { Val = single, Size = 4 }, new LeftBorder { Val = single, Size = 4 },
                    new BottomBorder { Val = single, Size = 4 }, new RightBorder { Val = single, Size = 4 },
                    new InsideHorizontalBorder { Val = single, Size = 4 }, new InsideVerticalBorder { Val = single, Size = 4 })),
                new TableGrid(new GridColumn { Width = widths[0].ToString() }, new GridColumn { Width = widths[1].ToString() }, new GridColumn { Width = widths[2].ToString() }));

            // Header row: bold column names in the title colour.
            table.Append(new TableRow(
                Cell(TextRun(strings.DocNumberColumn, 11, true, titleColor), widths[0]),
                Cell(TextRun(strings.DocQuestionColumn, 11, true, titleColor), widths[1]),
                Cell(TextRun(strings.DocAnswerColumn, 11, true, titleColor), widths[2])));

            // Row i holds question i-1, numbered as the clues in the grid.
            for (int i = 1; i <= questions.Length; i++)
            {
                table.Append(new TableRow(
                    Cell(TextRun(i.ToString(), 11, false, null), widths[0]),
                    Cell(TextRun(questions[i - 1], 11, false, null), widths[1]),
                    Cell(TextRun(answers[i - 1], 11, false, null), widths[2])));
            }
            body.Append(table);
            // The table goes straight into the body and current is cleared, so the text after it
            // starts a fresh paragraph below the table.
            current = null;
        }

        private void InsertImage(Bitmap img)
        {
            try
            {
                // The bitmap is stored as a PNG part; the Blip below embeds it through the part's
                // relationship id.
                ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
                using (MemoryStream stream = new MemoryStream())
                {
                    img.Save(stream, ImageFormat.Png);
                    // Save leaves the stream at its end, and FeedData reads from the current
                    // position, so the stream is rewound first.
                    stream.Position = 0;
                    imagePart.FeedData(stream);
                }

                // The size follows the bitmap's resolution (914400 EMU per inch), fitted into 16 x
                // 20 cm as in the RTF document.
                double scale = Math.Min(1.0, Math.Min(16.0 / (img.Width / img.HorizontalResolution * 2.54),
                    20.0 / (img.Height / img.VerticalResolution * 2.54)));
                // Example: 2000 x 1000 pixels at 300 dpi is 16.93 x 8.47 cm; scale is min(1,
                // 16/16.93, 20/8.47) = 0.945, so cx is 5,760,000 and cy 2,880,000 EMU, exactly 16
                // x 8 cm. A picture that already fits keeps scale 1 and is never enlarged.
                long cx = (long)(img.Width / img.HorizontalResolution * 914400 * scale);
                long cy = (long)(img.Height / img.VerticalResolution * 914400 * scale);
                // Incremented before use, so the first picture gets id 1 and each later one the
                // next number.
                imageId++;

                // Inline drawing: Extent and the shape's Extents carry the same size, the geometry
                // is a plain rectangle the picture is stretched to fill, and no gap is kept to the
                // surrounding text.
                Drawing drawing = new Drawing(new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.DocProperties { Id = imageId, Name = "Picture " + imageId },
                    new A.Graphic(new A.GraphicData(new PIC.Picture(
                        new PIC.NonVisualPictureProperties(
                            new PIC.NonVisualDrawingProperties { Id = imageId, Name = "image" + imageId + ".png" },
                            new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = mainPart.GetIdOfPart(imagePart) }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(
                            new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });

                // After a title the picture joins the title's paragraph, otherwise it gets a new
                // one; in both cases the paragraph is closed afterwards.
                Current().Append(new Run(drawing));
                current = null;
            }
            catch (Exception err)
            {
                // A failure while encoding or embedding is shown in a message box, and the
                // document goes on without this picture.
                MessageBox.Show(err.Message.ToString(), "I/O Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    #endregion
}

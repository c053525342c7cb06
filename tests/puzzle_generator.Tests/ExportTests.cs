/*
 * Checks that the main window's export and print handlers produce the expected files and pages for
 * a crossword built from the shared animal word list. Each test opens a new FormMain with
 * Ui.Start, which installs a new Program.g_Puzzle, and then fills and generates that puzzle with
 * Generated. It then calls a private menu or print handler by reflection, answering any file
 * dialog with a fresh temp path. Output is checked by counting RTF control words, by opening the
 * DOCX with the Open XML SDK, or by sampling pixels on a bitmap page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Body = DocumentFormat.OpenXml.Wordprocessing.Body;
using Break = DocumentFormat.OpenXml.Wordprocessing.Break;
using BreakValues = DocumentFormat.OpenXml.Wordprocessing.BreakValues;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using Xunit;

namespace puzzle_generator.Tests
{
    /// <summary>The main window's commands on a generated crossword.</summary>
    public class ExportTests
    {
        /// <summary>
        /// Works on Program.g_Puzzle, so it must run after Ui.Start has installed a fresh
        /// crossword. Each clue holds braces and a non-ASCII ü, which lets the RTF test check that
        /// both are escaped.
        /// </summary>
        static Crossword Generated()
        {
            Crossword puzzle = (Crossword)Program.g_Puzzle;
            string[] words = CrosswordEditorTests.Animals;
            puzzle.SetWords(words, words.Select(w => "Clue {of} " + w.ToLower() + " ü").ToArray());
            puzzle.Generate(false, false);
            puzzle.UpdateSolutionText();
            return puzzle;
        }

        static int Count(string text, string part)
        {
            // Splitting on part gives one more piece than there are non-overlapping matches, so
            // "x\pagey\pagez" gives 3 pieces and a count of 2; empty text gives 0.
            return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void ExportImagesWritesPuzzleSolutionExtraAndWordList()
        {
            using (FormMain main = Ui.Start())
            {
                Crossword puzzle = Generated();
                // The file sits alone in a new folder, and the solution image, extra image and CSV
                // are then looked up beside it by their fixed export names.
                string file = Ui.TempFile(strings.ExportNamePuzzle + ".jpg");
                string folder = Path.GetDirectoryName(file);
                Ui.Answering(Ui.Choose(file), () => Ui.Call(main, "exportImagesMenu_Click"));
                foreach (string name in new[] { strings.ExportNamePuzzle, strings.ExportNameSolution, strings.ExportNameExtra })
                    using (Image image = Image.FromFile(Path.Combine(folder, name + ".jpg")))
                        Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                string[] lines = File.ReadAllLines(Path.Combine(folder, strings.ExportNameExtra + ".csv"));
                Assert.Equal(puzzle.NumberOfWords, lines.Length);
                // The CSV must have exactly one line per word, and the first line must start with
                // the number 1 and "; ".
                Assert.StartsWith("1; ", lines[0]);

                // JPEG takes the JpgQuality setting.
                Properties.Settings.Default.JpgQuality = 10;
                string rough = Path.Combine(folder, "rough.jpg");
                puzzle.SavePuzzle(rough, null, null, 300);
                // Reload drops the unsaved quality of 10, so later tests see the stored setting
                // again.
                Properties.Settings.Default.Reload();
                // At the same size, the default-quality export must be more than twice as large as
                // the quality-10 one.
                Assert.True(new FileInfo(rough).Length * 2 < new FileInfo(file).Length);

                // An existing file is kept when the overwrite question is cancelled.
                File.WriteAllText(file, "kept");
                // The file already exists, so SavePuzzle raises a modal box. The list returned by
                // Answering must hold a caption equal to OverwriteTitle, and Cancel must leave the
                // old content untouched.
                Assert.Contains(strings.OverwriteTitle, Ui.Answering(Ui.Press("Cancel"), () => puzzle.SavePuzzle(file, null, null, 300)));
                Assert.Equal("kept", File.ReadAllText(file));

                // A file that cannot be deleted, as in /proc, is reported, and the other images are
                // still written.
                string solution = Path.Combine(folder, strings.ExportNameSolution + ".jpg");
                // Deleting the solution image first means the File.Exists check below proves this
                // call wrote it.
                File.Delete(solution);
                // The list holds captions, so some dialog's caption must equal "I/O Error:"
                // exactly; OK dismisses it so SavePuzzle can go on to the solution path.
                Assert.Contains("I/O Error:", Ui.Answering(Ui.Press("OK"), () => puzzle.SavePuzzle("/proc/version", solution, null, 300)));
                Assert.True(File.Exists(solution));
            }
        }

        [Fact]
        public void ExportRtfWritesTheCrosswordDocument()
        {
            using (FormMain main = Ui.Start())
            {
                Crossword puzzle = Generated();
                string file = Ui.TempFile("crossword.rtf");
                Ui.Answering(Ui.Choose(file), () => Ui.Call(main, "exportRtfMenu_Click"));
                string rtf = File.ReadAllText(file);
                Assert.StartsWith("{\\rtf1", rtf);
                Assert.Contains(strings.DocCrosswordTitle, rtf);
                // The RTF must hold three embedded PNG pictures and two page breaks, plus one more
                // table row than there are words.
                Assert.Equal(3, Count(rtf, "\\pngblip"));
                Assert.Equal(2, Count(rtf, "\\page "));
                Assert.Equal(puzzle.NumberOfWords + 1, Count(rtf, "\\trowd"));
                Assert.Contains("Clue \\{of\\} " + puzzle.words[0].ToLower() + " \\u252?", rtf);
            }
        }

        [Fact]
        public void ExportWordWritesTheCrosswordDocument()
        {
            using (FormMain main = Ui.Start())
            {
                Crossword puzzle = Generated();
                string file = Ui.TempFile("crossword.docx");
                Ui.Answering(Ui.Choose(file), () => Ui.Call(main, "exportDocxMenu_Click"));
                using (WordprocessingDocument doc = WordprocessingDocument.Open(file, false))
                {
                    Body body = doc.MainDocumentPart.Document.Body;
                    Assert.StartsWith(strings.DocCrosswordTitle, body.InnerText);
                    Assert.Equal(3, doc.MainDocumentPart.ImageParts.Count());
                    // Only breaks whose Type is Page are counted; a plain line break has no Type,
                    // and the null check skips it.
                    Assert.Equal(2, body.Descendants<Break>().Count(b => b.Type != null && b.Type.Value == BreakValues.Page));
                    Assert.Equal(puzzle.NumberOfWords + 1, body.Descendants<TableRow>().Count());
                    Assert.Equal(strings.DocSubject, doc.PackageProperties.Subject);
                    Assert.Equal(strings.DocCategory, doc.PackageProperties.Category);
                }
            }
        }

        [Fact]
        public void PrintGivesThePuzzleAndSolutionPages()
        {
            using (FormMain main = Ui.Start())
            {
                Crossword puzzle = (Crossword)Program.g_Puzzle;
                // The grid is set to 16 by 8 before Generated, so it is wider than tall and its
                // drawn width limits the scale.
                puzzle.Width = 16;
                puzzle.Height = 8;
                Generated();
                int bottom;
                using (Bitmap drawn = puzzle.Draw())
                    bottom = 100 + 650 * drawn.Height / drawn.Width;
                int pages = 0;
                PrintPageEventArgs page;
                // BeginPrint is raised once before any page, as a print controller would.
                Ui.Call(main, "printDocument_BeginPrint", new PrintEventArgs());
                using (Bitmap paper = new Bitmap(850, 1100))
                using (Graphics g = Graphics.FromImage(paper))
                    do
                    {
                        // The page is cleared before each pass, so the pixel checks see only the
                        // page just drawn.
                        g.Clear(Color.White);
                        // The page is 850 by 1100 with 100-pixel margins on the left, right and
                        // top, so the margin box is 650 by 900.
                        page = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                        Ui.Call(main, "printDocument_PrintPage", page);
                        pages++;
                        // The page is drawn inside the margins.
                        Assert.NotEqual(Color.White.ToArgb(), paper.GetPixel(110, 110).ToArgb());
                        Assert.Equal(Color.White.ToArgb(), paper.GetPixel(50, 50).ToArgb());
                        // The wide grid fills the margin width and keeps its proportions.
                        Assert.NotEqual(Color.White.ToArgb(), paper.GetPixel(740, 300).ToArgb());
                        Assert.Equal(Color.White.ToArgb(), paper.GetPixel(110, bottom + 10).ToArgb());
                    } while (page.HasMorePages);
                // The handler must set HasMorePages after the first page and clear it after the
                // second.
                Assert.Equal(2, pages);
            }
        }
    }
}

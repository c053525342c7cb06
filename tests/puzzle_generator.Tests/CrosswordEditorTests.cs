/*
 * Tests for the crossword editor's word list (removing, clearing, dragging, importing CSV, text
 * and Excel files, swapping, converting and sorting), its library categories, generation, image
 * boxes, solution text, zoom and property grid, plus the evaluation notice and cell text format.
 * Most tests open FormMain through Ui.Start inside a using block, so the window is disposed when
 * the test ends. They reach controls by their designer names and handlers by their method names,
 * so renaming either in the form breaks these tests. Generation results are read back from
 * Program.g_Puzzle and, through the Field helper, from the crossword's nonpublic cell array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace puzzle_generator.Tests
{
    /// <summary>The crossword editor inside the main window, as Program.Main starts it.</summary>
    public class CrosswordEditorTests
    {
        /// <summary>
        /// Eight words shared by several tests. GenerateDrawsTheGridWithStatisticsAndWordLists adds
        /// one more, giving nine words in the used and unused lists together.
        /// </summary>
        public static readonly string[] Animals = { "ELEPHANT", "GIRAFFE", "PENGUIN", "KANGAROO", "DOLPHIN", "OWL", "ZEBRA", "CAMEL" };

        static FormCrossword Editor(FormMain main) { return Ui.Get<FormCrossword>(main, "formCrossword"); }
        static DataGridView Grid(FormCrossword editor) { return Ui.Get<DataGridView>(editor, "dataGridViewWords"); }

        /// <summary>
        /// Skips the new-row placeholder, so only rows that were really added are returned. The
        /// cast to string throws InvalidCastException if a cell holds a value of another type.
        /// </summary>
        static string[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[column].Value).ToArray();
        }

        /// <summary>
        /// Each clue is "Clue of " plus the word in lower case. UsedAndUnusedListsAreSaved expects
        /// exactly this text in the saved unused list.
        /// </summary>
        static void AddWords(FormCrossword editor, IEnumerable<string> words)
        {
            foreach (string word in words)
                Grid(editor).Rows.Add(word, "Clue of " + word.ToLower());
        }

        /// Generates from the Generate tab, with the used words shown, as a user does.
        static void Generate(FormCrossword editor)
        {
            // Tab 1 of tabWordSearch is the Generate tab. Tab 1 of tabControlStatus is the
            // used-word list, and tab 2 is the unused one.
            Ui.Get<TabControl>(editor, "tabWordSearch").SelectedIndex = 1;
            Ui.Get<TabControl>(editor, "tabControlStatus").SelectedIndex = 1;
            // The result must be empty here. In GenerateWithFewerThanThreeWordsWarns the same call
            // instead gives the GenerateErrorTitle.
            Assert.Empty(Ui.Answering(Ui.Press("OK"), () => Ui.Call(editor, "buttonGenerate_Click")));
        }

        /// The cell types of the generated grid, read from the crossword's private field array.
        static CrosswordFieldType[,] Field(Crossword puzzle)
        {
            // GetField returns null if the field is renamed, and GetValue then throws
            // NullReferenceException. The cast throws if the field's type changes.
            return (CrosswordFieldType[,])typeof(Crossword).GetField("field", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(puzzle);
        }

        [Fact]
        public void WordListRowsAreRemovedClearedCountedAndExported()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                DataGridView grid = Grid(editor);
                Label count = Ui.Get<Label>(editor, "labelCount");
                // Adding each row updates labelCount at once, so "3" shows without any other call.
                grid.Rows.Add("APPLE", "Red fruit");
                grid.Rows.Add("PEAR", "Green fruit");
                grid.Rows.Add("PLUM", "Purple fruit");
                Assert.Equal("3", count.Text);

                // Clears the selection first, so only PEAR (row 1) is removed. Otherwise a row
                // that was already selected would be removed as well.
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                Ui.Call(editor, "buttonRemove_Click");
                Assert.Equal(new[] { "APPLE", "PLUM" }, Column(grid, 0));
                Assert.Equal("2", count.Text);

                // The export writes one line per row as "word; clue", with a semicolon and a space
                // between them.
                string file = Ui.TempFile("words.csv");
                Ui.Answering(Ui.Choose(file), () => Ui.Call(editor, "buttonExport_Click"));
                Assert.Equal(new[] { "APPLE; Red fruit", "PLUM; Purple fruit" }, File.ReadAllLines(file));

                // Answering No keeps both rows. Only the Yes answer below empties the list, and
                // after that the export button is disabled.
                Assert.Equal(new[] { strings.RemoveWordsTitle }, Ui.Answering(Ui.Press("No"), () => Ui.Call(editor, "buttonClear_Click")));
                Assert.Equal("2", count.Text);
                Ui.Answering(Ui.Press("Yes"), () => Ui.Call(editor, "buttonClear_Click"));
                Assert.Equal("0", count.Text);
                Assert.False(Ui.Get<Button>(editor, "buttonExport").Enabled);
            }
        }

        [Fact]
        public void DraggingARowMovesIt()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                DataGridView grid = Grid(editor);
                AddWords(editor, new[] { "ONE", "TWO", "THREE", "FOUR" });
                // Press on a row, then drag what MouseMove hands to DoDragDrop onto another row.
                Action<int, int> drag = (from, to) =>
                {
                    // The press lands 5 px right of and 3 px below the row's top-left corner,
                    // inside the row.
                    Rectangle press = grid.GetRowDisplayRectangle(from, false);
                    Ui.Call(editor, "dataGridViewWords_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, press.X + 5, press.Y + 3, 0));
                    Rectangle target = grid.GetRowDisplayRectangle(to, false);
                    // DragEventArgs carries screen coordinates in WinForms, so the drop point is
                    // converted from grid coordinates first.
                    Point drop = grid.PointToScreen(new Point(target.X + 5, target.Y + 3));
                    DragEventArgs e = new DragEventArgs(new DataObject(grid.Rows[from]), 1, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.None);
                    Ui.Call(editor, "dataGridViewWords_DragEnter", e);
                    // A new DragEventArgs passes on the Effect that DragEnter set on the first
                    // one, as a real drop would.
                    Ui.Call(editor, "dataGridViewWords_DragDrop", new DragEventArgs(e.Data, 1, drop.X, drop.Y, e.AllowedEffect, e.Effect));
                };
                // ONE moves from index 0 to index 3. The other rows each shift up one place.
                drag(0, 3);
                Assert.Equal(new[] { "TWO", "THREE", "FOUR", "ONE" }, Column(grid, 0));
                // FOUR, now at index 2, moves to the top.
                drag(2, 0);
                Assert.Equal(new[] { "FOUR", "TWO", "THREE", "ONE" }, Column(grid, 0));
                // Dropping on the new-row placeholder leaves the order unchanged.
                drag(1, grid.NewRowIndex);
                Assert.Equal(new[] { "FOUR", "TWO", "THREE", "ONE" }, Column(grid, 0));
            }
        }

        [Fact]
        public void DroppedCsvAndTextFilesAddTheirRows()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                DataGridView grid = Grid(editor);
                string semicolon = Ui.TempFile("utf8.csv");
                // A UTF-8 file with a byte order mark, using semicolons. The umlauts in "Größe"
                // must survive, and the row with an empty word is dropped.
                File.WriteAllText(semicolon, "Größe;Size of a thing\n;A row without a word\nHaus;House\n", new UTF8Encoding(true));
                string comma = Ui.TempFile("quoted.csv");
                // Comma separated with quoted clues. The quotes are removed, and the comma and
                // semicolon inside them stay part of the clue.
                File.WriteAllText(comma, "APPLE,\"Red, round fruit\"\nPEAR,\"Green; bell-shaped\"\n");
                string tabs = Ui.TempFile("tabs.txt");
                // Tab separated. The line holding only spaces and a tab adds no row.
                File.WriteAllText(tabs, "OWL\tNight bird\n  \t \nEMU\tBig bird\n");

                DataObject files = new DataObject(DataFormats.FileDrop, new[] { semicolon, comma, tabs });
                DragEventArgs drag = new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                Ui.Call(editor, "dataGridViewWords_DragEnter", drag);
                // A file drop is accepted as Copy even though Move is also allowed.
                Assert.Equal(DragDropEffects.Copy, drag.Effect);
                Ui.Call(editor, "dataGridViewWords_DragDrop", drag);

                // Rows from all three files are appended in the order of the dropped files. The
                // two blank rows are left out.
                Assert.Equal(new[] { "Größe", "Haus", "APPLE", "PEAR", "OWL", "EMU" }, Column(grid, 0));
                Assert.Equal(new[] { "Size of a thing", "House", "Red, round fruit", "Green; bell-shaped", "Night bird", "Big bird" }, Column(grid, 1));
            }
        }

        [Fact]
        public void SeparatorIsTheMostFrequentOutsideQuotesInTheFirstLines()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                // Looks at up to three lines and picks one of comma, semicolon or tab.
                Func<string, char> detect = text => editor.DetectCsvSeparator(new StringReader(text), 3, new List<char> { ',', ';', '\t' });
                // The commas are all inside quotes, so only the two semicolons count.
                Assert.Equal(';', detect("\"a,b,c\";x\n\"d,e\";y\n"));
                // A doubled quote stays inside the quoted field, so the commas after it are still
                // not counted.
                Assert.Equal(';', detect("\"say \"\"a,b\"\"\";x\n"));
                // One comma and one semicolon: this tie gives ','.
                Assert.Equal(',', detect("a,b;c\n"));
                // Text with none of the candidates gives '\0'.
                Assert.Equal('\0', detect("word\nother\n"));
                // Only the first three lines are read, giving three commas. The four semicolons on
                // the fourth line are never counted.
                Assert.Equal(',', detect("a,b\nc,d\ne,f\ng;h;i;j;k\n"));
            }
        }

        [Fact]
        public void ImportButtonReadsExcelWorkbooks()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                foreach (string name in new[] { "words.xlsx", "words.xls" })
                {
                    // Both workbooks are read from a data folder next to the test binaries. Each
                    // adds APPLE and PEAR.
                    string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
                    Ui.Answering(Ui.Choose(file), () => Ui.Call(editor, "buttonImport_Click"));
                }
                // The row without a word and the row whose word is a number are skipped.
                Assert.Equal(new[] { "APPLE", "PEAR", "APPLE", "PEAR" }, Column(Grid(editor), 0));
                // Index 3 is the PEAR row taken from the .xls file.
                Assert.Equal("Fruit shaped like a bell", Column(Grid(editor), 1)[3]);
            }
        }

        [Fact]
        public void ToolsSwapConvertUmlautsAndSortLongestFirst()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                DataGridView grid = Grid(editor);
                grid.Rows.Add("Größe", "ä stays");
                grid.Rows.Add("ab", "x");
                grid.Rows.Add("Übermut", "y");
                Assert.True(Ui.Get<Button>(editor, "buttonTools").Enabled);

                // Swapping exchanges the word and clue columns. The second swap restores them for
                // the steps that follow.
                Ui.Call(editor, "swapColumnMenu_Click");
                Assert.Equal(new[] { "ä stays", "x", "y" }, Column(grid, 0));
                Ui.Call(editor, "swapColumnMenu_Click");

                // Conversion changes only the word column: ö becomes oe, ß becomes ss and Ü
                // becomes UE. The ä in the clue column stays.
                Ui.Call(editor, "convertMenu_Click");
                Assert.Equal(new[] { "Groesse", "ab", "UEbermut" }, Column(grid, 0));
                Assert.Equal("ä stays", Column(grid, 1)[0]);

                // Sorted by length, longest first: UEbermut (8), Groesse (7), ab (2).
                Ui.Call(editor, "sortMenu_Click");
                Assert.Equal(new[] { "UEbermut", "Groesse", "ab" }, Column(grid, 0));
            }
        }

        [Fact]
        public void LibraryCategoryAddsItsWordsAndClues()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                Ui.Call(editor, "LibraryMenu_Click");
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(editor, "menuPuzzleLibraries");
                // The library menu lists four categories in this order.
                Assert.Equal(new[] { "Animals", "Fruit", "Capitals", "Space" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // Item 1 is the Fruit category. Its first row is APPLE, and it adds ten rows in
                // all, as labelCount shows.
                menu.Items[1].PerformClick();
                menu.Close();
                Assert.Equal("APPLE", Column(Grid(editor), 0)[0]);
                Assert.Equal("Fruit that keeps the doctor away", Column(Grid(editor), 1)[0]);
                Assert.Equal("10", Ui.Get<Label>(editor, "labelCount").Text);
            }
        }

        [Fact]
        public void LibraryFileSkipsLinesBeforeTheFirstCategoryAndEmptyAnswers()
        {
            string file = Ui.TempFile("library");
            // The line before the first bracket is ignored. " ONE ; clue one " is trimmed on both
            // sides, and the empty line and the ";no answer" row add nothing. "TWO" gets an empty
            // clue, "[Second" still starts a category without its closing bracket, and the third
            // field of "THREE;three;extra" is dropped.
            File.WriteAllLines(file, new[] { "LOST;before any category", "[First]", " ONE ; clue one ", "", ";no answer", "TWO", "[Second", "THREE;three;extra" });
            PuzzleLibraries library = new PuzzleLibraries(file);
            Assert.Equal(new[] { "First", "Second" }, library.GetCategories());
            using (DataGridView grid = new DataGridView())
            {
                grid.Columns.Add("word", "word");
                grid.Columns.Add("clue", "clue");
                grid.AllowUserToAddRows = false;
                // Only indexes 0 and 1 exist. Index 2 adds no rows and throws nothing, so the
                // result is ONE and TWO from First, then THREE from Second.
                library.AddWordsToDataGridView(0, grid);
                library.AddWordsToDataGridView(2, grid);
                library.AddWordsToDataGridView(1, grid);
                Assert.Equal(new[] { "ONE", "TWO", "THREE" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal(new[] { "clue one", "", "three" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            }
        }

        [Fact]
        public void GenerateDrawsTheGridWithStatisticsAndWordLists()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                // The added 17-letter word is longer than both the 14 width and the 15 height, so
                // it can never be placed.
                AddWords(editor, Animals.Concat(new[] { "ABCDEFGHIJKLMNOPQ" }));
                Ui.Get<NumericUpDown>(editor, "upDownWidth").Value = 14;
                Ui.Get<NumericUpDown>(editor, "upDownHeight").Value = 15;
                Ui.Get<CheckBox>(editor, "checkBoxRejectLonely").Checked = true;
                Ui.Get<CheckBox>(editor, "checkBoxEmptySpace").Checked = true;
                Generate(editor);

                Crossword puzzle = (Crossword)Program.g_Puzzle;
                ListView used = Ui.Get<ListView>(editor, "listViewUsed");
                ListView unused = Ui.Get<ListView>(editor, "listViewUnused");
                Assert.Equal(new Size(14, 15), new Size(puzzle.Width, puzzle.Height));
                Assert.True(puzzle.RejectLonelyWords && puzzle.RequireEmptySpace);
                // With lonely words rejected, no placed word is left without a crossing.
                Assert.Equal(0, puzzle.LonelyWords);
                Assert.True(used.Items.Count >= 3);
                // Longer than the grid, so it stays unused.
                Assert.Contains("ABCDEFGHIJKLMNOPQ", unused.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(Animals.Length + 1, used.Items.Count + unused.Items.Count);
                // The used list is sorted by clue number, numbered 1..n without gaps.
                Assert.Equal(Enumerable.Range(1, used.Items.Count).Select(n => n.ToString()), used.Items.Cast<ListViewItem>().Select(i => i.Text));
                // labelWords shows the used count and the unused count separated by " / ".
                Assert.Equal(used.Items.Count + " / " + unused.Items.Count, Ui.Get<Label>(editor, "labelWords").Text);
                Assert.StartsWith(puzzle.UsedFields + " (", Ui.Get<Label>(editor, "labelUsedFields").Text);
                Assert.True(puzzle.UsedFields > 0);
                // The picture box shows an image of the same size as a fresh Draw of the puzzle.
                Assert.Equal(puzzle.Draw().Size, Ui.Get<PictureBox>(editor, "pictureBox").Image.Size);
            }
        }

        [Fact]
        public void GenerateWithFewerThanThreeWordsWarns()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                AddWords(editor, new[] { "ONE", "TWO" });
                // With only two words the editor shows the GenerateErrorTitle, and the puzzle
                // keeps no words.
                Assert.Equal(new[] { strings.GenerateErrorTitle }, Ui.Answering(Ui.Press("OK"), () => Ui.Call(editor, "buttonGenerate_Click")));
                Assert.Equal(0, ((Crossword)Program.g_Puzzle).NumberOfWords);
            }
        }

        [Fact]
        public void RejectLonelyWordsLeavesOnlyCrossingWords()
        {
            // QQQ and XXXX share no letter with the other three words, so they can cross nothing.
            string[] words = { "ELEPHANT", "GIRAFFE", "PENGUIN", "QQQ", "XXXX" };
            string[] clues = words.Select(w => "Clue").ToArray();
            Crossword kept = new Crossword();
            kept.SetWords(words, clues);
            kept.Generate(false, false);
            // Without rejection both of those words can still be placed alone, so at least two
            // lonely words remain.
            Assert.True(kept.LonelyWords >= 2);

            Crossword rejected = new Crossword();
            rejected.SetWords(words, clues);
            rejected.Generate(true, false);
            Assert.Equal(0, rejected.LonelyWords);
            // Indexes 3 and 4 are QQQ and XXXX. Rejection marks them Unused instead of leaving
            // them in the grid.
            Assert.Equal(CrosswordWordType.Unused, rejected.wordsType[3]);
            Assert.Equal(CrosswordWordType.Unused, rejected.wordsType[4]);
        }

        [Fact]
        public void UsedAndUnusedListsAreSaved()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                AddWords(editor, Animals.Concat(new[] { "ABCDEFGHIJKLMNOPQ" }));
                Generate(editor);
                TabControl tabs = Ui.Get<TabControl>(editor, "tabControlStatus");
                ListView used = Ui.Get<ListView>(editor, "listViewUsed");

                // The save menu writes whichever status tab is shown: tab 1 saves the used words.
                tabs.SelectedIndex = 1;
                string usedFile = Ui.TempFile("used.csv");
                Ui.Answering(Ui.Choose(usedFile), () => Ui.Call(editor, "saveWordListToolStripMenuItem_Click"));
                // Each saved line is sub-item 1 and sub-item 2 of the list row, each followed by a
                // semicolon. Sub-item 0, the clue number, is not written.
                Assert.Equal(used.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text + ";" + i.SubItems[2].Text + ";"), File.ReadAllLines(usedFile));

                // Tab 2 saves the unused words. The word that cannot be placed must be among them,
                // with its AddWords clue.
                tabs.SelectedIndex = 2;
                string unusedFile = Ui.TempFile("unused.csv");
                Ui.Answering(Ui.Choose(unusedFile), () => Ui.Call(editor, "saveWordListToolStripMenuItem_Click"));
                Assert.Contains("ABCDEFGHIJKLMNOPQ;Clue of abcdefghijklmnopq;", File.ReadAllLines(unusedFile));
            }
        }

        [Fact]
        public void ImageBoxesAreAddedEditedDeletedAndKeptFreeOfWords()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                Crossword puzzle = (Crossword)Program.g_Puzzle;
                ListView boxes = Ui.Get<ListView>(editor, "listViewImages");
                Ui.Get<TabControl>(editor, "tabWordSearch").SelectedIndex = 1;
                // Fills the box dialog with a red box at column 2, row 3, three cells wide and two
                // high.
                Ui.Answering(form =>
                {
                    Ui.Get<NumericUpDown>(form, "upDownX").Value = 2;
                    Ui.Get<NumericUpDown>(form, "upDownY").Value = 3;
                    Ui.Get<NumericUpDown>(form, "upDownWidth").Value = 3;
                    Ui.Get<NumericUpDown>(form, "upDownHeight").Value = 2;
                    Ui.Get<Button>(form, "buttonBackgroundColor").BackColor = Color.Red;
                    Ui.Press("OK")(form);
                }, () => Ui.Call(editor, "buttonImageAdd_Click"));
                Assert.Equal("Colored Box (X:2 Y:3 Width:3 Height:2)", boxes.Items[0].Text);

                AddWords(editor, Animals);
                Generate(editor);
                CrosswordFieldType[,] field = Field(puzzle);
                // All six cells under the box, x 2 to 4 and y 3 to 4, are marked Border, so no
                // word letters can go there.
                for (int x = 2; x < 5; x++)
                    for (int y = 3; y < 5; y++)
                        Assert.Equal((byte)CrosswordFieldTypes.Border, field[x, y].type);
                // Cell (2, 3) starts after the 5 px border, two grid lines and one 32 px cell.
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Ui.Get<PictureBox>(editor, "pictureBox").Image).GetPixel(5 + 3 + 32 + 10, 5 + 4 + 64 + 10).ToArgb());

                boxes.Items[0].Selected = true;
                // Cancel throws away the width change, so the box stays three cells wide.
                Ui.Answering(form => { Ui.Get<NumericUpDown>(form, "upDownWidth").Value = 5; Ui.Press("Cancel")(form); }, () => Ui.Call(editor, "buttonImageEdit_Click"));
                Assert.Equal(3, puzzle.ImageBoxList[0].Rect.Width);
                string picture = Ui.TempFile("picture.png");
                new Bitmap(8, 8).Save(picture);
                string notAPicture = Ui.TempFile("words.txt");
                File.WriteAllText(notAPicture, "no picture");
                // This time OK is pressed, so the width of 4 and the loaded picture both reach the
                // box. Its list text then changes from Colored Box to Image Box.
                Ui.Answering(form =>
                {
                    Ui.Get<NumericUpDown>(form, "upDownWidth").Value = 4;
                    Assert.True(((FormBox)form).LoadImage(picture));
                    // A file that is no picture shows the ImageLoadError message.
                    Assert.Equal(new[] { form.Text }, Ui.Answering(Ui.Press("OK"), () => Assert.False(((FormBox)form).LoadImage(notAPicture))));
                    Ui.Press("OK")(form);
                }, () => Ui.Call(editor, "buttonImageEdit_Click"));
                Assert.Equal("Image Box (X:2 Y:3 Width:4 Height:2)", boxes.Items[0].Text);
                Assert.Equal(picture, puzzle.ImageBoxList[0].ImageFileName);
                Assert.NotNull(puzzle.ImageBoxList[0].ImageData);

                // Deleting removes the selected box from both the list view and the puzzle's
                // ImageBoxList.
                Ui.Call(editor, "buttonImageDelete_Click");
                Assert.Empty(boxes.Items);
                Assert.Empty(puzzle.ImageBoxList);
            }
        }

        [Fact]
        public void SolutionTextIsNumberedInTheGridOrShowsTheError()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                AddWords(editor, Animals);
                Generate(editor);
                Crossword puzzle = (Crossword)Program.g_Puzzle;
                Ui.Get<TabControl>(editor, "tabWordSearch").SelectedIndex = 2;
                Label error = Ui.Get<Label>(editor, "labelError");
                TextBox text = Ui.Get<TextBox>(editor, "textBoxSolutionText");
                Ui.Get<CheckBox>(editor, "checkBoxShowSolutionText").Checked = true;
                // The first word that generation placed. Its letters are known to be in the grid.
                string word = puzzle.words.Where((w, i) => puzzle.wordsType[i] != CrosswordWordType.Unused).First();

                // For example, ELEPHANT becomes "EL -EPHANT". Its eight letters get the numbers 1
                // to 8.
                text.Text = word.Substring(0, 2) + " -" + word.Substring(2);
                Ui.Call(editor, "buttonUpdateSolutionText_Click");
                Assert.False(error.Visible);
                // Spaces and visible characters take no number.
                Assert.Equal(Enumerable.Range(1, word.Length), Field(puzzle).Cast<CrosswordFieldType>().Where(f => f.solutionNumber != -1).Select(f => f.solutionNumber).OrderBy(n => n));
                // The strip of the exported extra image has a box, two borders, for each of them.
                string file = Ui.TempFile(strings.ExportNamePuzzle + ".png");
                // Exporting with the chosen file name also writes the ExportNameExtra image into
                // the same folder.
                Ui.Answering(Ui.Choose(file), () => Ui.Call(main, "exportImagesMenu_Click"));
                using (Bitmap strip = new Bitmap(Path.Combine(Path.GetDirectoryName(file), strings.ExportNameExtra + ".png")))
                    Assert.Equal(word.Length * 2, Enumerable.Range(1, strip.Width - 1).Count(x => strip.GetPixel(x, strip.Height * 2 / 3).GetBrightness() < 0.3 && strip.GetPixel(x - 1, strip.Height * 2 / 3).GetBrightness() >= 0.3));

                // None of the Animals words contains Q, so the extra letter cannot be found in the
                // grid and the error label shows.
                text.Text = word + "Q";
                Ui.Call(editor, "buttonUpdateSolutionText_Click");
                Assert.True(error.Visible);
            }
        }

        [Fact]
        public void DisplayOptionsAndZoomRedraw()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                Crossword puzzle = (Crossword)Program.g_Puzzle;
                PictureBox picture = Ui.Get<PictureBox>(editor, "pictureBox");
                Ui.Get<CheckBox>(editor, "checkBoxShowLetters").Checked = true;
                Ui.Get<CheckBox>(editor, "checkBoxShowNumbers").Checked = true;
                Ui.Get<CheckBox>(editor, "checkBoxVisibleChars").Checked = false;
                Assert.True(puzzle.ShowLetters && puzzle.ShowNumbers && !puzzle.ShowVisibleChars);
                Assert.False(Ui.Get<TextBox>(editor, "textBoxVisibleChars").Enabled);

                int width = picture.Image.Width;
                Ui.Call(editor, "ZoomIn_Click");
                // Zooming in raises Dpi from the default 96 to 116, a step of 20.
                Assert.Equal(116f, puzzle.Dpi);
                Assert.True(picture.Image.Width > width);
                Ui.Call(editor, "ZoomOut_Click");
                // Two steps down reach 76, and the out button is still enabled.
                Ui.Call(editor, "ZoomOut_Click");
                Assert.True(Ui.Get<Button>(editor, "buttonOut").Enabled);
                Ui.Call(editor, "ZoomOut_Click");
                // The third step reaches 56, where the out button is disabled.
                Assert.Equal(56f, puzzle.Dpi);
                Assert.False(Ui.Get<Button>(editor, "buttonOut").Enabled);
                // Default zoom restores 96 dpi and the original image width, and enables the out
                // button again.
                Ui.Call(editor, "ZoomDefault_Click");
                Assert.Equal(96f, puzzle.Dpi);
                Assert.Equal(width, picture.Image.Width);
                Assert.True(Ui.Get<Button>(editor, "buttonOut").Enabled);
            }
        }

        [Fact]
        public void PropertyGridShowsLocalizedYesNoAndResetsToDefault()
        {
            using (FormMain main = Ui.Start())
            {
                FormCrossword editor = Editor(main);
                Crossword puzzle = (Crossword)Program.g_Puzzle;
                // The name, category and description come from the localized strings resources,
                // not from the property's own name.
                PropertyDescriptor shadow = TypeDescriptor.GetProperties(puzzle)["ShadowEnabled"];
                Assert.Equal(strings.ShadowEnabledName, shadow.DisplayName);
                Assert.Equal(strings.PropShadowCategory, shadow.Category);
                Assert.Equal(strings.PropShadowEnabledDesc, shadow.Description);
                // True and false are shown and parsed as the localized yes and no words.
                Assert.Equal(strings.PropYes, shadow.Converter.ConvertToString(true));
                Assert.Equal(false, shadow.Converter.ConvertFromString(strings.PropNo));
                Assert.False(TypeDescriptor.GetProperties(puzzle)["Dpi"].IsBrowsable);

                PropertyGrid grid = Ui.Get<PropertyGrid>(editor, "propertyGrid");
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null) root = root.Parent;
                // Looks two levels down, at the categories and then their properties, for the
                // ShadowBlur entry by its localized label.
                GridItem blur = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == strings.ShadowBlurName);
                puzzle.ShadowBlur = 10f;
                grid.SelectedGridItem = blur;
                // Resetting the selected item sets ShadowBlur back to its default of 4, replacing
                // the 10 set above.
                Ui.Call(editor, "resetToDefaultToolStripMenuItem_Click");
                Assert.Equal(4f, puzzle.ShadowBlur);
            }
        }

        [Fact]
        public void UnlicensedDrawingsCarryTheEvaluationNotice()
        {
            Func<Bitmap, bool> notice = bmp =>
            {
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                        if (bmp.GetPixel(x, y).ToArgb() == Color.FromArgb(220, 50, 30).ToArgb()) return true;
                return false;
            };
            string[] words = Animals.Concat(new[] { "LION", "TIGER" }).ToArray();
            Crossword crossword = new Crossword();
            // Nine words, each used as its own clue, are drawn without the notice.
            crossword.SetWords(words.Take(9).ToArray(), words.Take(9).ToArray());
            crossword.Generate(false, false);
            Assert.False(notice(crossword.Draw()));
            // With ten words the notice appears.
            crossword.SetWords(words, words);
            crossword.Generate(false, false);
            Assert.True(notice(crossword.Draw()));

            WordSearch search = new WordSearch();
            // In the word search, two words give no notice and three words do.
            search.Generate(10, 10, false, true, true, false, new[] { "OWL", "EMU" }, "X");
            Assert.False(notice(search.Draw()));
            search.Generate(10, 10, false, true, true, false, new[] { "OWL", "EMU", "YAK" }, "X");
            Assert.True(notice(search.Draw()));
        }

        [Fact]
        public void FieldTypeIsWrittenAsSixNumbersAndReadBack()
        {
            CrosswordFieldType cell = new CrosswordFieldType { character = 'Ä', type = 0x0B, index = 3, solutionNumber = 2, wordNumber = 7, arrowType = CrosswordArrowType.VerticalLeft };
            // Six numbers separated by spaces: the character code (196 for Ä), type 0x0B as 11,
            // index, solution number, word number and arrow type (VerticalLeft is 6).
            Assert.Equal("196 11 3 2 7 6", cell.ToString());
            CrosswordFieldType read = new CrosswordFieldType();
            read.FromString(cell.ToString());
            Assert.Equal(cell, read);
            // A string with fewer than six numbers leaves every value unchanged.
            read.FromString("1 2 3");
            Assert.Equal(cell, read);
            // Text that is not a number makes FromString throw FormatException.
            Assert.Throws<FormatException>(() => read.FromString("a 2 3 4 5 6"));
        }
    }
}

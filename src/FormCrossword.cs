/*
 * Lets the user edit a crossword: build the word and question list, generate the grid, and see and
 * tune the drawn result. Word rows come from typing, from CSV or Excel files (by button or file
 * drop), or from library categories. Before generating, the rows and options are copied into the
 * shared puzzle, and the outcome is shown in the used and unused lists and the statistics labels.
 * Display options write straight into the same puzzle and redraw it into the picture box. The word
 * grid always ends with an uncommitted new row, which is why row counts here subtract one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ExcelDataReader;

namespace puzzle_generator
{
    public partial class FormCrossword : UserControl
    {
        /// <summary>
        /// The shared Program.g_Puzzle cast to Crossword; the property grid edits this same object,
        /// so every handler and the grid see one state.
        /// </summary>
        private Crossword puzzle;
        /// <summary>
        /// Result of the last puzzle.UpdateSolutionText call; UpdateEnableStatus shows labelError
        /// only while this is false and solution text display is on.
        /// </summary>
        private bool solutionTextValid;
        /// <summary>
        /// Built on the first library button click and reused afterwards, together with
        /// puzzleLibraries.
        /// </summary>
        private ContextMenuStrip menuPuzzleLibraries;
        private PuzzleLibraries puzzleLibraries;
        /// <summary>
        /// Set in MouseDown and read in MouseMove to decide when a row drag starts; Rectangle.Empty
        /// means no row was hit.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Row pressed on MouseDown, which DragDrop removes from the grid when the row is dropped
        /// elsewhere.
        /// </summary>
        private int rowIndexFromMouseDown;

        public FormCrossword()
        {
            InitializeComponent();

            // The cast throws InvalidCastException if the global puzzle is not a Crossword.
            puzzle = (Crossword)Program.g_Puzzle;
            propertyGrid.SelectedObject = puzzle;

            solutionTextValid = true;
            menuPuzzleLibraries = null;
            puzzleLibraries = null;

            // Orders used words numerically by their number column, so "9" comes before "10"
            // instead of after it as with text ordering.
            listViewUsed.ListViewItemSorter = new IntegerComparer(0);

            // Runs with the designer's checkbox defaults. The assignments below fire the
            // CheckedChanged handlers only when a value actually changes, and those handlers call
            // this again.
            UpdateEnableStatus();

            // Each assignment raises the control's change handler if the value differs, which
            // writes the same value back into the puzzle and redraws.
            checkBoxShowSolutionText.Checked = puzzle.ShowSolutionText;
            textBoxSolutionText.Text = puzzle.SolutionText;

            checkBoxVisibleChars.Checked = puzzle.ShowVisibleChars;
            textBoxVisibleChars.Text = puzzle.VisibleChars;

            checkBoxShowLetters.Checked = puzzle.ShowLetters;
            checkBoxShowNumbers.Checked = puzzle.ShowNumbers;

            toolTip.ToolTipTitle = strings.ToolTipDesc;

            // Loads the word grid, sizes, images and statistics, and repeats the option
            // assignments above.
            UpdateFormFromPuzzle();
        }

        /// <summary>
        /// Removes every selected committed row; the RowsRemoved event then refreshes the count and
        /// the button states.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in this.dataGridViewWords.SelectedRows)
            {
                // The trailing new row is only a placeholder for input and cannot be removed, so
                // it is skipped.
                if (row.IsNewRow == false)
                {
                    this.dataGridViewWords.Rows.Remove(row);
                }
            }
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Button2 makes "No" the default answer, so pressing Enter does not wipe the list.
            if (MessageBox.Show(this, strings.RemoveWords, strings.RemoveWordsTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                == DialogResult.Yes)
            {
                this.dataGridViewWords.Rows.Clear();
            }
        }

        /// <summary>
        /// Reads up to rowCount lines and counts each candidate separator found outside quoted
        /// fields, then returns the most frequent one, or '\0' if none occurred. For the line
        /// Haus;"a, b" the ';' counts once and the ',' does not, because it is inside quotes. The
        /// reader is left part-way through the text, so the caller must rewind it before parsing.
        /// </summary>
        public char DetectCsvSeparator(TextReader reader, int rowCount, IList<char> separators)
        {
            // An int array behind IList gives IndexOf and Max for choosing the winner below.
            IList<int> separatorsCount = new int[separators.Count];

            int character;
            int row = 0;
            bool quoted = false;
            bool firstChar = true;

            while (row < rowCount)
            {
                character = reader.Read();

                // End of file ends the scan early, so short files are judged on the lines they
                // have.
                if (character == -1) // Ende der Datei ?
                {
                    row = rowCount;
                    break;
                }
                else if (character == '\n') // Zeilenumbruch ?
                {
                    // A line break inside quotes is field content and does not end a line.
                    if (!quoted)
                    {
                        ++row;
                        firstChar = true;
                        continue;
                    }
                }

                else if (character == '\"')
                {
                    // Inside quotes, a doubled quote is an escaped quote and both characters are
                    // consumed; a single quote closes the field.
                    if (quoted)
                    {
                        if (reader.Peek() != '"') // Anführungszeichen am Ende?
                        {
                            quoted = false;
                        }
                        else reader.Read(); // Anführungszeichen in Anführungszeichen.
                    }
                    else if (firstChar) // Nur am Anfang des Feldes.
                    {
                        // A quote in the middle of an unquoted field is treated as plain text and
                        // does not open quoting.
                        quoted = true;
                    }
                    firstChar = false;
                    continue;
                }

                if (!quoted)
                {
                    int index = separators.IndexOf((char)character);
                    if (index != -1)
                    {
                        // After a separator, the next character starts a new field, where an
                        // opening quote is allowed again.
                        separatorsCount[index]++;
                        firstChar = true;
                        continue;
                    }
                }

                if (firstChar)
                    firstChar = false;
            }

            // If every count is zero the maximum is 0 and '\0' is returned.
            int maxCount = separatorsCount.Max();

            // On a tie IndexOf returns the first match, so earlier candidates win; counts of ',' =
            // 2 and ';' = 2 yield ','.
            return (maxCount == 0) ? '\0' : separators[separatorsCount.IndexOf(maxCount)];
        }

        /// <summary>
        /// Looks at the first three raw bytes for a byte order mark and returns the matching
        /// encoding, or the platform default when none matches.
        /// </summary>
        private static Encoding detectEncoding(string fileName)
        {
            byte[] bom = new byte[3];

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            var sr = new StreamReader(fs);
            // Reads bytes straight from the underlying stream, so no decoding happens before the
            // mark is checked.
            sr.BaseStream.Read(bom, 0, bom.Length);
            sr.Close();

            fs.Close();

            // The three-byte pattern is tested first; the two-byte checks ignore the third byte.
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
                return Encoding.UTF8;

            if (bom[0] == 0xfe && bom[1] == 0xff)
                return Encoding.BigEndianUnicode;

            if (bom[0] == 0xff && bom[1] == 0xfe)
                return Encoding.Unicode;

            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76)
                return Encoding.UTF7;

            return Encoding.Default;
        }

        /// <summary>
        /// Detects the encoding, then the separator from the first three lines, then rewinds and
        /// parses every record into grid rows. Any exception stops the import with a message box,
        /// and rows added before it stay in the grid.
        /// </summary>
        private void ImportWordsFromCsvFile(string fileName)
        {
            try
            {
                Encoding encoding = detectEncoding(fileName);

                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (StreamReader reader = new StreamReader(stream, encoding))
                {
                    // The order of this list settles ties between separators that occur equally
                    // often.
                    char separator = DetectCsvSeparator(reader, 3, new List<char>() { ',', ';', '\t', '.', '|', ':' });
                    // The StreamReader has already buffered text ahead of the scan; without
                    // discarding that buffer the parser would start mid-file despite the seek.
                    reader.DiscardBufferedData();
                    reader.BaseStream.Seek(0, SeekOrigin.Begin);
                    // The reader does not skip a byte order mark it reads a second time.
                    if (reader.Peek() == 0xFEFF) reader.Read();

                    var csv = new CsvHelper.CsvReader(reader);
                    // Lines whose fields are all blank are skipped instead of producing empty
                    // rows.
                    csv.Configuration.ShouldSkipRecord = record => record.All(string.IsNullOrWhiteSpace);
                    csv.Configuration.TrimOptions = CsvHelper.Configuration.TrimOptions.Trim;
                    // With '\0' no separator was found, and CsvHelper's configured default
                    // delimiter stays in use.
                    if (separator != '\0')
                        csv.Configuration.Delimiter = separator.ToString();
                    // No header is expected, so the first line is imported as a word like any
                    // other line.
                    csv.Configuration.HasHeaderRecord = false;

                    while (csv.Read())
                    {
                        // Fields are already trimmed, so whitespace-only words have length 0 and
                        // the row is skipped.
                        string word = csv.GetField<string>(0);
                        if (word.Length > 0)
                        {
                            string question = "";
                            // A line with only one column does not throw here; TryGetField returns
                            // false instead of raising an error.
                            csv.TryGetField<string>(1, out question);
                            this.dataGridViewWords.Rows.Add(new Object[] { word, question });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the workbook through ExcelDataReader, which picks the format from the stream, and
        /// reads each row's first two cells as word and question.
        /// </summary>
        private void ImportWordsFromExcelFile(string fileName)
        {
            try
            {
                using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    using (var reader = ExcelReaderFactory.CreateReader(stream))
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                string word = reader.GetString(0);
                                string question = reader.GetString(1);
                                // Empty cells come back as null and are turned into empty text, so
                                // a row with a word but no question still imports.
                                if (word == null) word = "";
                                if (question == null) question = "";
                                if (word.Length > 0)
                                {
                                    // Rows with an empty first cell are left out.
                                    this.dataGridViewWords.Rows.Add(new Object[] { word, question });
                                }
                            }
                            catch (InvalidCastException)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The extension is lower-cased, so ".CSV" counts as CSV; every other extension, or none,
        /// goes to the Excel reader, whose errors end up in its message box.
        /// </summary>
        private void ImportWordsFromFile(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLower();
            if ((ext == ".csv") || (ext == ".txt"))
            {
                ImportWordsFromCsvFile(fileName);
            }
            else
            {
                ImportWordsFromExcelFile(fileName);
            }
        }
        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportWordsFromFile(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes each committed row as "word; question", so ("Haus", "Gebäude") becomes "Haus;
        /// Gebäude". The CSV import later detects ';' as the separator and trims the space.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // irgendwaren DataGribView werte vorhanden?
            if (this.dataGridViewWords.Rows.Count - 1 < 1)
            {
                // wenn nein dann beende die Funktion
                return;
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Rows.Count includes the trailing new row, so the array holds only the committed
                // rows.
                string[] lines = new string[this.dataGridViewWords.Rows.Count - 1];

                for (int i = 0; i < (this.dataGridViewWords.Rows.Count) - 1; i++)
                {
                    // Cells that were never filled hold null and are written as empty text.
                    lines[i] = ((this.dataGridViewWords.Rows[i].Cells[0].Value ?? String.Empty).ToString()
                        + "; " + (this.dataGridViewWords.Rows[i].Cells[1].Value ?? String.Empty).ToString());
                }

                try
                {
                    System.IO.File.WriteAllLines(saveFileDialog.FileName, lines, System.Text.Encoding.Default);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows the number of committed rows and disables the list actions when there are none; a
        /// grid holding only the new row gives Count 1 and therefore 0.
        /// </summary>
        private void UpdateWordsCount()
        {
            int count = this.dataGridViewWords.Rows.Count - 1;
            labelCount.Text = count.ToString();
            buttonClear.Enabled = count > 0;
            buttonRemove.Enabled = count > 0;
            buttonExport.Enabled = count > 0;
            buttonTools.Enabled = count > 0;
        }

        /// <summary>
        /// Matches the RowsAdded handler signature so the event can share the counting logic.
        /// </summary>
        private void UpdateWordsCount(object sender, DataGridViewRowsAddedEventArgs e)
        {
            UpdateWordsCount();
        }

        /// <summary>
        /// Matches the RowsRemoved handler signature for the same reason.
        /// </summary>
        private void UpdateWordsCount(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            UpdateWordsCount();
        }

        /// <summary>
        /// Copies every committed row into two parallel arrays, so words[i] and questions[i] come
        /// from the same row. Rows with empty cells are passed on as empty text rather than
        /// dropped.
        /// </summary>
        public void UpdatePuzzleFromForm()
        {
            string[] words = new string[this.dataGridViewWords.Rows.Count - 1];
            string[] questions = new string[this.dataGridViewWords.Rows.Count - 1];

            for (int i = 0; i < this.dataGridViewWords.Rows.Count - 1; i++)
            {
                words[i] = (this.dataGridViewWords.Rows[i].Cells[0].Value ?? String.Empty).ToString();
                questions[i] = (this.dataGridViewWords.Rows[i].Cells[1].Value ?? String.Empty).ToString();
            }

            puzzle.SetWords(words, questions);
            puzzle.RejectLonelyWords = checkBoxRejectLonely.Checked;
            puzzle.RequireEmptySpace = checkBoxEmptySpace.Checked;
        }

        /// <summary>
        /// Pushes the puzzle's words, options, size and image boxes into the controls, then
        /// refreshes the result lists and the picture.
        /// </summary>
        public void UpdateFormFromPuzzle()
        {
            int wordCount = (puzzle.words == null) ? 0 : puzzle.words.Length;

            // Setting RowCount on the unbound grid adds or removes rows, leaving one more row than
            // there are words.
            this.dataGridViewWords.RowCount = wordCount + 1;

            for (int i = 0; i < wordCount; i++)
            {
                this.dataGridViewWords.Rows[i].Cells[0].Value = puzzle.words[i];
                this.dataGridViewWords.Rows[i].Cells[1].Value = puzzle.questions[i];
            }

            checkBoxRejectLonely.Checked = puzzle.RejectLonelyWords;
            checkBoxEmptySpace.Checked = puzzle.RequireEmptySpace;

            // NumericUpDown throws if the value is outside Minimum (4) and Maximum, so the
            // puzzle's size must lie in that range.
            upDownWidth.Value = puzzle.Width;
            upDownHeight.Value = puzzle.Height;

            listViewImages.Items.Clear();

            if (puzzle.ImageBoxList != null)
            {
                foreach (ImageBox img in puzzle.ImageBoxList)
                {
                    ListViewItem item = new ListViewItem(img.ToString());
                    // The tag holds the puzzle's own ImageBox instance, so editing and deleting
                    // through the list act on the puzzle's objects.
                    item.Tag = img;
                    listViewImages.Items.Add(item);
                }
            }
            // Zero duration because nothing was timed here; the lists are built from whatever word
            // state the puzzle currently holds.
            UpdateGenerationResult(TimeSpan.Zero);
            checkBoxShowSolutionText.Checked = puzzle.ShowSolutionText;
            textBoxSolutionText.Text = puzzle.SolutionText;

            checkBoxVisibleChars.Checked = puzzle.ShowVisibleChars;
            textBoxVisibleChars.Text = puzzle.VisibleChars;

            checkBoxShowLetters.Checked = puzzle.ShowLetters;
            UpdatePuzzle();
        }

        /// <summary>
        /// Sorts the puzzle's words into the used and unused lists and then fills the statistics
        /// labels. wordsType, wordsNumber, words and questions are read in parallel by the same
        /// index, with the count taken from wordsType.
        /// </summary>
        private void UpdateGenerationResult(TimeSpan duration)
        {
            // The sorters are detached while filling so that each Add does not sort again; they
            // are put back and Sort runs once at the end.
            var tempUsedSorter = listViewUsed.ListViewItemSorter;
            var tempUnusedSorter = listViewUnused.ListViewItemSorter;

            listViewUsed.BeginUpdate();
            listViewUnused.BeginUpdate();

            listViewUsed.ListViewItemSorter = null;
            listViewUnused.ListViewItemSorter = null;

            listViewUsed.Items.Clear();
            listViewUnused.Items.Clear();

            int usedWords = 0;
            int unusedWords = 0;

            int wordCount = (puzzle.wordsType == null) ? 0 : puzzle.wordsType.Length;
            for (int i = 0; i < wordCount; i++)
            {
                if (puzzle.wordsType[i] != CrosswordWordType.Unused)
                {
                    // The number goes into column 0, which IntegerComparer parses as an int when
                    // it sorts.
                    var item = new ListViewItem(new[] { puzzle.wordsNumber[i].ToString(), puzzle.words[i], puzzle.questions[i] });
                    listViewUsed.Items.Add(item);
                    ++usedWords;
                }
                else
                {
                    var item = new ListViewItem(new[] { puzzle.words[i], puzzle.questions[i] });
                    listViewUnused.Items.Add(item);
                    ++unusedWords;
                }
            }

            listViewUsed.ListViewItemSorter = tempUsedSorter;
            listViewUnused.ListViewItemSorter = tempUnusedSorter;

            listViewUsed.Sort();
            listViewUnused.Sort();

            listViewUsed.EndUpdate();
            listViewUnused.EndUpdate();

            UpdateInfo(puzzle.Width, puzzle.Height, duration, usedWords, unusedWords,
                puzzle.UsedFields, puzzle.FreeFields, puzzle.SharedFields, puzzle.LonelyWords);
        }

        /// <summary>
        /// The stopwatch also covers copying the form into the puzzle, so the shown duration is
        /// slightly more than Generate alone.
        /// </summary>
        private void GeneratePuzzle()
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Start();

            // Size is set before the words and before Generate, which lays out the grid at this
            // size.
            puzzle.Width = (int)upDownWidth.Value;
            puzzle.Height = (int)upDownHeight.Value;

            UpdatePuzzleFromForm();
            puzzle.Generate(checkBoxRejectLonely.Checked, checkBoxEmptySpace.Checked);

            watch.Stop();

            UpdateGenerationResult(watch.Elapsed);
        }

        /// <summary>
        /// Draw produces a fresh image from the current puzzle state each time, and the picture box
        /// then shows it.
        /// </summary>
        public void UpdatePuzzle()
        {
            pictureBox.Image = puzzle.Draw();
            pictureBox.Invalidate();
        }

        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // RowCount includes the new row, so at least three words are needed: three words plus
            // the new row give 4 and generation proceeds.
            if (dataGridViewWords.RowCount < 4)
            {
                MessageBox.Show(strings.GenerateErrorText, strings.GenerateErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                GeneratePuzzle();
                // The layout has just changed, so the solution text is placed again; when it is
                // on, this redraws too, which makes a second draw right after.
                UpdateSolutionText();
                UpdatePuzzle();
            }
        }

        /// <summary>
        /// Only redraws, for any change that needs no puzzle field updated first.
        /// </summary>
        private void UpdateLetterCase(object sender, EventArgs e)
        {
            UpdatePuzzle();
        }

        private void checkBoxShowLetters_CheckedChanged(object sender, EventArgs e)
        {
            puzzle.ShowLetters = checkBoxShowLetters.Checked;
            UpdateEnableStatus();
            UpdatePuzzle();
        }

        /// <summary>
        /// The property grid has already written into the puzzle, so a redraw is all that remains.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            UpdatePuzzle();
        }

        /// <summary>
        /// Resets the selected property only when its descriptor allows it for the owning object
        /// (item.Parent.Value), and redraws in every case.
        /// </summary>
        private void resetToDefaultToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridItem item = propertyGrid.SelectedGridItem;

            if (item != null && item.PropertyDescriptor != null)
            {
                if (item.PropertyDescriptor.CanResetValue(item.Parent.Value))
                    propertyGrid.ResetSelectedProperty();
            }

            UpdatePuzzle();
        }

        /// <summary>
        /// Formats the generation statistics. The time uses only the hour, minute and second parts,
        /// so 1.5 s shows as "00:00:01". A usedFields value of 120 on a 16 x 16 grid gives 120 /
        /// 256 * 100 = 46.875, shown as "46.9%". With zero used words or fields the float divisions
        /// give NaN or infinity and do not throw.
        /// </summary>
        public void UpdateInfo(int width, int height, TimeSpan duration, int usedWords,
            int unusedWords, int usedFields, int freeFields, int sharedFields, int lonelyWords)
        {
            string time = string.Format("{0:00}:{1:00}:{2:00}",
                duration.Hours, duration.Minutes, duration.Seconds);

            float usedPercent = ((float)usedFields / (float)(width * height)) * 100f;
            float freePercent = ((float)freeFields / (float)(width * height));
            float sharedPercent = ((float)sharedFields / (float)usedFields) * 100f;
            float lonelyPercent = ((float)lonelyWords / (float)usedWords) * 100f;

            labelDuration.Text = time;
            labelWords.Text = usedWords + " / " + unusedWords;
            labelUsedFields.Text = usedFields + " (" + usedPercent.ToString("##0.0") + "%)";
            labelLonelyWords.Text = lonelyWords + " (" + lonelyPercent.ToString("##0.0") + "%)";
            labelSharedFields.Text = sharedFields + " (" + sharedPercent.ToString("##0.0") + "%)";
        }

        /// <summary>
        /// Exposes the crossword through its PuzzleBase type for callers outside this control.
        /// </summary>
        public PuzzleBase GetPuzzle()
        {
            return puzzle;
        }

        private void checkBoxVisibleChars_CheckedChanged(object sender, EventArgs e)
        {
            puzzle.ShowVisibleChars = checkBoxVisibleChars.Checked;
            UpdateEnableStatus();
            UpdatePuzzle();
        }

        /// <summary>
        /// Each keystroke updates the puzzle and redraws.
        /// </summary>
        private void textBoxVisibleChars_TextChanged(object sender, EventArgs e)
        {
            puzzle.VisibleChars = textBoxVisibleChars.Text;
            UpdatePuzzle();
        }

        /// <summary>
        /// The solution text box and its button follow the solution checkbox, and the visible-chars
        /// box follows its own checkbox.
        /// </summary>
        private void UpdateEnableStatus()
        {
            textBoxSolutionText.Enabled = checkBoxShowSolutionText.Checked;
            buttonUpdateSolutionText.Enabled = checkBoxShowSolutionText.Checked;
            textBoxVisibleChars.Enabled = checkBoxVisibleChars.Checked;
            labelError.Visible = !solutionTextValid && checkBoxShowSolutionText.Checked;
        }

        /// <summary>
        /// Applies the typed solution text to the grid only while display is on;
        /// puzzle.UpdateSolutionText reports success, which drives the error label. When display is
        /// off nothing changes, and the previous validity is kept.
        /// </summary>
        private void UpdateSolutionText()
        {
            if (checkBoxShowSolutionText.Checked)
            {
                puzzle.ShowSolutionText = checkBoxShowSolutionText.Checked;
                puzzle.SolutionText = textBoxSolutionText.Text;

                if (puzzle.UpdateSolutionText())
                {
                    labelError.Visible = false;
                    solutionTextValid = true;
                }
                else
                {
                    labelError.Visible = true;
                    solutionTextValid = false;
                }

                UpdatePuzzle();
            }
        }

        private void buttonUpdateSolutionText_Click(object sender, EventArgs e)
        {
            UpdateSolutionText();
        }

        private void checkBoxShowSolutionText_CheckedChanged(object sender, EventArgs e)
        {
            puzzle.ShowSolutionText = checkBoxShowSolutionText.Checked;
            UpdateEnableStatus();
            UpdatePuzzle();
        }

        /// <summary>
        /// Typing only stores the text and redraws; placing it in the grid waits for the update
        /// button or the next generation.
        /// </summary>
        private void textBoxSolutionText_TextChanged(object sender, EventArgs e)
        {
            puzzle.SolutionText = textBoxSolutionText.Text;
            UpdatePuzzle();
        }

        /// <summary>
        /// Edits a new ImageBox in the dialog and adds it to both the list and the puzzle only on
        /// OK; the dialog is disposed either way.
        /// </summary>
        private void buttonImageAdd_Click(object sender, EventArgs e)
        {
            FormBox frmbox = new FormBox();
            frmbox.ImgBox = new ImageBox();

            if (frmbox.ShowDialog() == DialogResult.OK)
            {
                ImageBox addImage = frmbox.ImgBox;

                ListViewItem item = new ListViewItem(addImage.ToString());
                item.Tag = addImage;
                listViewImages.Items.Add(item);

                puzzle.AddImageBox(addImage);
                listViewImages.HideSelection = false;
            }
            frmbox.Dispose();
        }

        /// <summary>
        /// Also reached by double-clicking the list. With nothing selected, the first item is
        /// selected so there is always something to edit.
        /// </summary>
        private void buttonImageEdit_Click(object sender, EventArgs e)
        {
            if (listViewImages.SelectedItems.Count == 0 && listViewImages.Items.Count > 0)
            {
                listViewImages.Focus();
                listViewImages.Items[0].Selected = true;
            }
            if (listViewImages.SelectedItems.Count > 0)
            {
                FormBox frmbox = new FormBox();

                ListViewItem item = listViewImages.SelectedItems[0];
                ImageBox image = (ImageBox)item.Tag;

                // The dialog edits the puzzle's own instance in place, so on OK only the list text
                // needs refreshing.
                frmbox.ImgBox = image;

                if (frmbox.ShowDialog() == DialogResult.OK)
                {
                    item.Text = image.ToString();
                }
                frmbox.Dispose();
            }
        }

        /// <summary>
        /// Removes the box from the puzzle first, then drops the list item and its tag.
        /// </summary>
        private void buttonImageDelete_Click(object sender, EventArgs e)
        {
            if (listViewImages.SelectedItems.Count > 0)
            {
                ListViewItem item = listViewImages.SelectedItems[0];

                puzzle.RemoveImageBox((ImageBox)item.Tag);
                item.Tag = null;
                listViewImages.Items.Remove(item);
            }
        }

        /// <summary>
        /// Saves the list on the selected status tab as "word;question;" lines. Tab 1 is the used
        /// list, whose column 0 is the number and so is skipped; tab 2 is the unused list.
        /// </summary>
        private void saveWordListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String[] lines = null;

            if (tabControlStatus.SelectedIndex == 1)
            {
                if (listViewUsed.Items.Count < 1) return;
                lines = new string[listViewUsed.Items.Count];
                for (int i = 0; i < listViewUsed.Items.Count; i++)
                {
                    lines[i] = listViewUsed.Items[i].SubItems[1].Text + ";" + listViewUsed.Items[i].SubItems[2].Text + ";";
                }
            }
            else if (tabControlStatus.SelectedIndex == 2)
            {
                if (listViewUnused.Items.Count < 1) return;
                lines = new string[listViewUnused.Items.Count];
                for (int i = 0; i < listViewUnused.Items.Count; i++)
                {
                    lines[i] = listViewUnused.Items[i].SubItems[0].Text + ";" + listViewUnused.Items[i].SubItems[1].Text + ";";
                }
            }

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    File.WriteAllLines(saveFileDialog.FileName, lines, System.Text.Encoding.Default);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A drag starts only with the left button held and once the pointer has left the box
        /// around the press point.
        /// </summary>
        private void dataGridViewWords_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Wenn der Cursor sich nach dem Mausbutton-Drücken um mindestens die Größe des Rechtecks herum bewegt hat,
                // beginnt ein Drag & Drop.
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                    dataGridViewWords.DoDragDrop(dataGridViewWords.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
            }
        }

        /// <summary>
        /// HitTest gives -1 outside any row, for example on the header, and then no drag can start.
        /// </summary>
        private void dataGridViewWords_MouseDown(object sender, MouseEventArgs e)
        {
            rowIndexFromMouseDown = dataGridViewWords.HitTest(e.X, e.Y).RowIndex;
            if (rowIndexFromMouseDown != -1)
            {
                // Ziehen der Zeile beginnt wenn die Mausbewegung größer ist als die vordefinierte DragSize
                Size dragSize = SystemInformation.DragSize;

                // Nun wird um die Stelle, wo gedrückt wurde, ein Rechteck in DragSize-Größe definiert.
                dragBoxFromMouseDown = new Rectangle(
                      new Point(
                            e.X - (dragSize.Width / 2),
                            e.Y - (dragSize.Height / 2)),
                      dragSize);
            }
            else
                // Zeile wurde nicht erfasst. Rechteck löschen.
                dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Handles both kinds of drop, telling them apart by the effect chosen in DragEnter: Move
        /// reorders a row, Copy imports the dropped files.
        /// </summary>
        private void dataGridViewWords_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                // Die Zeilenposition mit der MouseDown-Position vergleichen.
                // Wenn sie unterschiedlich ist, die Zeile zur neuen Position verschieben.
                Point clientPoint = dataGridViewWords.PointToClient(new Point(e.X, e.Y));
                int rowIndexOfItemUnderMouseToDrop =
                    dataGridViewWords.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

                // Both indices must be committed rows, never the trailing new row, and they must
                // differ.
                if ((rowIndexOfItemUnderMouseToDrop >= 0) && (rowIndexOfItemUnderMouseToDrop < dataGridViewWords.Rows.Count - 1) &&
                    (rowIndexFromMouseDown >= 0) && (rowIndexFromMouseDown < dataGridViewWords.Rows.Count - 1) &&
                    (rowIndexOfItemUnderMouseToDrop != rowIndexFromMouseDown))
                {
                    DataGridViewRow rowToMove = e.Data.GetData(
                          typeof(DataGridViewRow)) as DataGridViewRow;
                    // The insert happens after the removal, so with rows A B C D E, dragging A
                    // onto index 3 gives B C D A E.
                    dataGridViewWords.Rows.RemoveAt(rowIndexFromMouseDown);
                    dataGridViewWords.Rows.Insert(rowIndexOfItemUnderMouseToDrop, rowToMove);
                }
            }
            if (e.Effect == DragDropEffects.Copy)
            {
                // Each dropped file is imported in turn through the same path as the import
                // button.
                foreach (string fileName in (string[])e.Data.GetData(DataFormats.FileDrop))
                {
                    ImportWordsFromFile(fileName);
                }
            }
        }

        /// <summary>
        /// The effect chosen here is what DragDrop later branches on.
        /// </summary>
        private void dataGridViewWords_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
                e.Effect = DragDropEffects.Move;
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void buttonTools_Click(object sender, EventArgs e)
        {
            // Opens the tools menu upward from the button's top-left corner.
            contextMenuWordList.Show(buttonTools, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Swaps word and question in every committed row; running it twice restores the original.
        /// </summary>
        private void swapColumnMenu_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewWords.Rows.Count - 1 < 1)
            {
                return;
            }

            for (int i = 0; i < this.dataGridViewWords.Rows.Count - 1; i++)
            {
                object temp = this.dataGridViewWords.Rows[i].Cells[0].Value;
                this.dataGridViewWords.Rows[i].Cells[0].Value = this.dataGridViewWords.Rows[i].Cells[1].Value;
                this.dataGridViewWords.Rows[i].Cells[1].Value = temp;
            }
        }

        /// <summary>
        /// Spells out umlauts and ß in the word column only, leaving questions untouched; "Straße"
        /// becomes "Strasse" and "Öl" becomes "OEl".
        /// </summary>
        private void convertMenu_Click(object sender, EventArgs e)
        {
            string[] chars = new string[] { "ü", "Ü", "ö", "Ö", "ä", "Ä", "ß" };
            string[] repl = new string[] { "ue", "UE", "oe", "OE", "ae", "AE", "ss" };

	        // irgendwaren DataGribView werte vorhanden?
	        if (this.dataGridViewWords.Rows.Count - 1 < 1)
	        {
		        // wenn nein dann beende die Funktion
		        return;
	        }

	        for (int i = 0; i < this.dataGridViewWords.Rows.Count - 1; i++)
	        {
		        String str = String.Empty;
		        if(this.dataGridViewWords.Rows[i].Cells[0].Value != null) {
			        str = this.dataGridViewWords.Rows[i].Cells[0].Value.ToString() ?? String.Empty;
		        }
		        if (str != String.Empty) {
			        for (int j = 0; j < chars.Length; j++)
			        {
				        str = str.Replace(chars[j], repl[j]);
			        }
			        this.dataGridViewWords.Rows[i].Cells[0].Value = str;
		        }
	        }
        }

        private void sortMenu_Click(object sender, EventArgs e)
        {
            // Orders rows by word length, longest first, using RowComparer.
            this.dataGridViewWords.Sort(new RowComparer());
        }

        private void checkBoxShowNumbers_CheckedChanged(object sender, EventArgs e)
        {
            puzzle.ShowNumbers = checkBoxShowNumbers.Checked;
            UpdateEnableStatus();
            UpdatePuzzle();
        }

        /// <summary>
        /// Resets the zoom to 96 dpi and re-enables both zoom buttons.
        /// </summary>
        private void ZoomDefault_Click(object sender, EventArgs e)
        {
            puzzle.Dpi = 96;
            UpdatePuzzle();
            buttonIn.Enabled = true;
            buttonOut.Enabled = true;
        }

        private void ZoomIn_Click(object sender, EventArgs e)
        {
            // Steps are 20 dpi: from 96 the values run 116, 136, … 276, and the step to 296 passes
            // 280 and disables zooming in.
            puzzle.Dpi = puzzle.Dpi + 20;
            if (puzzle.Dpi > 280)
                buttonIn.Enabled = false;
            UpdatePuzzle();
            buttonOut.Enabled = true;
        }

        private void ZoomOut_Click(object sender, EventArgs e)
        {
            // From 96, one step gives 76 and the next gives 56, which is below 70 and disables
            // zooming out.
            puzzle.Dpi = puzzle.Dpi - 20;
            if (puzzle.Dpi < 70)
                buttonOut.Enabled = false;
            UpdatePuzzle();
            buttonIn.Enabled = true;
        }

        /// <summary>
        /// The item's tag holds the category index set in LibraryMenu_Click; any failure is caught,
        /// and the grid is left as it was.
        /// </summary>
        private void LibraryAdd_Click(object sender, EventArgs e)
        {
            try
            {
                int index = (int)(((ToolStripItem)sender).Tag);

                puzzleLibraries.AddWordsToDataGridView(index, this.dataGridViewWords);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On the first click, loads the library file and builds one menu item per category, tagged
        /// with its index; later clicks reuse that menu.
        /// </summary>
        private void LibraryMenu_Click(object sender, EventArgs e)
        {
            if (menuPuzzleLibraries == null || puzzleLibraries == null)
            {
                puzzleLibraries = new PuzzleLibraries(strings.LibraryFile);
                string[] library = puzzleLibraries.GetCategories();

                menuPuzzleLibraries = new ContextMenuStrip();

                for (int i = 0; i < library.Length; i++)
                {
                    menuPuzzleLibraries.Items.Add(library[i], puzzle_generator.Properties.Resources.Bullet_16x16, LibraryAdd_Click).Tag = i;
                }
            }

            menuPuzzleLibraries.Show(buttonLibrary, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        /// <summary>
        /// Sorts rows by word length in descending order; "Garten" against "Haus" gives 4 - 6 = -2,
        /// so "Garten" comes first. If either word cell is null, ToString throws, and the pair is
        /// treated as equal.
        /// </summary>
        private class RowComparer : IComparer
        {

            public RowComparer()
            {
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow rowx = (DataGridViewRow)x;
                DataGridViewRow rowy = (DataGridViewRow)y;

                int lengthx, lengthy;

                try
                {
                    lengthx = rowx.Cells[0].Value.ToString().Length;
                    lengthy = rowy.Cells[0].Value.ToString().Length;
                }
                catch (Exception)
                {
                    return 0;
                }

                return lengthy - lengthx;
            }
        }
        /// <summary>
        /// Compares list items by the integer value of one column; text that is not a number makes
        /// int.Parse throw a FormatException.
        /// </summary>
        public class IntegerComparer : IComparer
        {
            private int _colIndex;

            public IntegerComparer(int colIndex)
            {
                this._colIndex = colIndex;
            }

            public int Compare(object x, object y)
            {
                int intx = int.Parse((x as ListViewItem).SubItems[_colIndex].Text);
                int inty = int.Parse((y as ListViewItem).SubItems[_colIndex].Text);

                return intx.CompareTo(inty);
            }
        }
    }
}

/*
 * Tests WordSearch on its own, without the main window, covering generation under each direction
 * option, words that cannot be placed, drawing size, and the image, word-list, RTF, DOCX and print
 * outputs. Lines reads the letters back from the private field array by reflection. Placed then
 * checks whether a word appears left to right in any of those rows or columns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml.Packaging;
using Xunit;

namespace puzzle_generator.Tests
{
    public class WordSearchTests
    {
        /// <summary>
        /// Twenty distinct words of four or five letters, not in alphabetical order, so the
        /// UsedWords check also proves that input order is kept.
        /// </summary>
        static readonly string[] Words = { "BIRD", "CLOWN", "DUSK", "FROG", "GLYPH", "JUMPS", "LYNX", "MOTH", "QUAY", "SWIFT",
                                           "TOPAZ", "VIXEN", "WALTZ", "BLOCK", "CRISP", "DWARF", "FJORD", "GUILT", "NYMPH", "PLANK" };

        /// Rows, then columns, of the letters in the grid (read from its private field array).
        static string[] Lines(WordSearch search, bool columns)
        {
            // The array is indexed x first, then y, and each element exposes a public field named
            // character.
            Array field = (Array)typeof(WordSearch).GetField("field", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(search);
            FieldInfo character = field.GetType().GetElementType().GetField("character");
            // For columns, there are Width strings, each Height letters long; for rows, the
            // reverse. A 20 by 20 grid gives 20 strings of 20 letters either way.
            int outer = columns ? search.Width : search.Height, inner = columns ? search.Height : search.Width;
            return Enumerable.Range(0, outer).Select(o => new string(Enumerable.Range(0, inner)
                .Select(i => (char)character.GetValue(columns ? field.GetValue(o, i) : field.GetValue(i, o))).ToArray())).ToArray();
        }

        static bool Placed(string[] lines, string word)
        {
            return lines.Any(l => l.Contains(word));
        }

        [Fact]
        public void GeneratePlacesWordsInTheAllowedDirections()
        {
            WordSearch search = new WordSearch();
            // The filler is "#", so every cell not covered by a word shows '#', and counting the
            // other characters gives the used cells.
            search.Generate(20, 20, false, true, false, false, Words, "#");
            Assert.Equal(Words, search.UsedWords);
            Assert.Empty(search.UnusedWords);
            Assert.All(Words, w => Assert.True(Placed(Lines(search, false), w)));
            int used, unused;
            search.GetFieldStatus(out used, out unused);
            // The 20 by 20 grid has 400 cells, and used plus unused must cover them all.
            Assert.Equal(400, used + unused);
            Assert.Equal(Lines(search, false).Sum(l => l.Count(c => c != '#')), used);

            search.Generate(20, 20, false, false, true, false, Words, "#");
            Assert.All(Words, w => Assert.True(Placed(Lines(search, true), w)));

            // With reversing allowed some of twenty words come out backwards.
            search.Generate(20, 20, true, true, false, false, Words, "#");
            string[] rows = Lines(search, false);
            Assert.All(Words, w => Assert.True(Placed(rows, w) || Placed(rows, WordSearch.ReverseString(w))));
            // At least one word must not read forward in any row, so it must appear only reversed.
            Assert.Contains(Words, w => !Placed(rows, w));

            // On a 5 by 5 grid, "TOOLONG" (7 letters) cannot fit, and both words must end up
            // unused in the order given.
            search.Generate(5, 5, false, false, false, true, new[] { "OWL", "TOOLONG" }, "#");
            Assert.Equal(new[] { "OWL", "TOOLONG" }, search.UnusedWords);
            // Both sides come to 10 + 12 + 120 = 142 pixels, with 24 per cell across the five
            // cells.
            Assert.Equal(new Size(2 * 5 + 2 * 6 + 24 * 5, 2 * 5 + 2 * 6 + 24 * 5), search.Draw().Size);
        }

        [Fact]
        public void SaveExportsImagesWordListAndDocuments()
        {
            WordSearch search = new WordSearch { IsUnitTest = true };
            search.Generate(12, 12, true, true, true, false, Words.Take(6).ToArray(), "ABC");
            string puzzle = Ui.TempFile("puzzle.png");
            string folder = Path.GetDirectoryName(puzzle);
            // Besides the images, the word list must appear as words.txt in the same folder,
            // holding UsedWords one per line.
            search.SavePuzzle(puzzle, Path.Combine(folder, "solution.png"), Path.Combine(folder, "words.png"), 150);
            // Draw is checked at the same Dpi of 150 used for saving, then Dpi is set back to 96.
            search.Dpi = 150;
            using (Image image = Image.FromFile(puzzle))
                Assert.Equal(search.Draw().Size, image.Size);
            search.Dpi = 96;
            Assert.True(File.Exists(Path.Combine(folder, "solution.png")));
            Assert.Equal(search.UsedWords, File.ReadAllLines(Path.Combine(folder, "words.txt")));

            string rtfFile = Path.Combine(folder, "search.rtf");
            search.SavePuzzleRtf(rtfFile, 150);
            string rtf = File.ReadAllText(rtfFile);
            // The word search RTF must embed two PNG pictures and list the used words joined by ",
            // ".
            Assert.Equal(2, rtf.Split(new[] { "\\pngblip" }, StringSplitOptions.None).Length - 1);
            Assert.Contains(string.Join(", ", search.UsedWords), rtf);
            Assert.Contains(strings.DocWordSearchTitle, rtf);

            string docxFile = Path.Combine(folder, "search.docx");
            search.SavePuzzleDocx(docxFile, 150);
            using (WordprocessingDocument doc = WordprocessingDocument.Open(docxFile, false))
            {
                Assert.Equal(2, doc.MainDocumentPart.ImageParts.Count());
                string text = doc.MainDocumentPart.Document.Body.InnerText;
                Assert.Contains(string.Join(", ", search.UsedWords), text);
            }

            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                // PrintPage must return true for page 1 and false for page 2.
                Assert.True(search.PrintPage(g, 1, new Rectangle(50, 50, 750, 1000), true, true, 150));
                Assert.False(search.PrintPage(g, 2, new Rectangle(50, 50, 750, 1000), true, true, 150));
            }
        }
    }
}

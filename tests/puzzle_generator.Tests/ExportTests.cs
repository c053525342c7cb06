using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace puzzle_generator.Tests
{
    public class ExportTests
    {
        static readonly string[] Words = { "ELEPHANT", "GIRAFFE", "PENGUIN", "KANGAROO", "DOLPHIN", "OWL", "ZEBRA", "CAMEL" };

        static Crossword Generated()
        {
            Crossword puzzle = (Crossword)Program.g_Puzzle;
            puzzle.SetWords(Words, Words.Select(w => "Clue of " + w.ToLower()).ToArray());
            puzzle.Generate(false, false);
            puzzle.UpdateSolutionText();
            return puzzle;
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
                Assert.True(File.Exists(file));
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace puzzle_generator
{
    static class Program
    {
        /// <summary>
        /// The current puzzle: the crossword editor works on it and the main window's commands
        /// export and print it.
        /// </summary>
        public static PuzzleBase g_Puzzle;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            g_Puzzle = new Crossword();
            Application.Run(new FormMain());
        }
    }
}

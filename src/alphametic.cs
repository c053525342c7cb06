/*
 * Builds text of word equations from an array of words. Generate takes each word in turn as the
 * result and pairs each two other words once. For each pair it runs one sum check and two
 * difference checks, and appends every equation whose check passes to the text that GetResult
 * returns.
 */
using System;
using System.Linq;

namespace puzzle_generator
{
    class Alphametic : PuzzleBase
    {
        private string[] words;
        private string result;

        public Alphametic()
        {
            words = null;
            result = "";
        }

        public string GetResult()
        {
            return result;
        }

        /// <summary>
        /// words must not be null. It is stored in the field because the check methods index into
        /// it.
        /// </summary>
        public void Generate(string[] words)
        {
            // Clearing first keeps a second call from adding to the previous output.
            result = "";
            this.words = words;

            for (int i = 0; i < words.Length; i++)
            {
                for (int j = 0; j < words.Length; j++)
                {
                    if (j != i)
                    {
                        // Starting k at j + 1 visits each unordered pair once. Sum is tested in
                        // one order, difference in both.
                        for (int k = (j + 1); k < words.Length; k++)
                        {
                            if (k != i)
                            {
                                if (CheckAPlusB(k, j, i))
                                {
                                    result += FormatResult(words[k], words[j], words[i], "+");
                                }
                                if (CheckAMinusB(k, j, i))
                                {
                                    result += FormatResult(words[k], words[j], words[i], "-");
                                }
                                if (CheckAMinusB(j, k, i))
                                {
                                    result += FormatResult(words[j], words[k], words[i], "-");
                                }
                            }
                        }
                    }
                }
            }
        }

        private bool CheckAPlusB(int a, int b, int c)
        {
            // Example: operands of length 3 and 4 with a result of length 5 give max 4 and diff 1.
            int max = Math.Max(words[a].Length, words[b].Length); // Maximale Wortlänge für Summanden
            if (max <= words[c].Length)
            {
                int diff = words[c].Length - max; // Summanden + x = Summe ... diff ist x
            }
            return false;
        }

        private bool CheckAMinusB(int a, int b, int c)
        {
            return false;
        }

        private string FormatResult(string a, string b, string c, string op)
        {
            // Two newlines leave a blank line between equations.
            return " " + a + " " + op + " " + b + " = " + c + System.Environment.NewLine + System.Environment.NewLine;
        }
    }
}

/*
 * Loads a text file of word categories and fills a Windows Forms grid with the words of one
 * category. A line that starts with "[" opens a new category named by the text between the
 * brackets. Each later line splits on ';' into an answer and an optional question, which are added
 * to the category opened most recently. Lines before the first header are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace puzzle_generator
{
    /// <summary>
    /// Answer and Question are parallel lists, and index i of each forms one row. Count reads only
    /// Answer, so both lists must always grow together.
    /// </summary>
    class PuzzleWordsList
    {
        public string Name;
        public List<string> Answer;
        public List<string> Question;

        public int Count
        {
            get
            {
                return Answer.Count();
            }
        }

        public PuzzleWordsList(string name)
        {
            Name = name;
            Answer = new List<string>(0);
            Question = new List<string>(0);
        }
    }

    class PuzzleLibraries
    {
        List<PuzzleWordsList> List;
        
        public int CategoryCount
        {
            get
            {
                return List.Count();
            }
        }
        
        public PuzzleLibraries(string fileName)
        {
            PuzzleWordsList Current = null;
            List = new List<PuzzleWordsList>();
            System.Text.Encoding encoding = System.Text.Encoding.Default;
            string[] Lines;

            Lines = System.IO.File.ReadAllLines(fileName, encoding);
            
            for (int i = 0; i < Lines.Length; i++)
            {
                string line = Lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Splitting on both bracket characters turns "[Animals]" into "", "Animals",
                    // "", so index 1 holds the name. A header with no closing bracket, such as
                    // "[Animals", gives the same name.
                    line = line.Split('[', ']')[1];
                    Current = new PuzzleWordsList(line);
                    List.Add(Current);
                }
                else if (Current != null)
                {
                    // The untrimmed line is split and each part is trimmed afterwards, so "cat ;
                    // small pet" gives the answer "cat" and the question "small pet". Anything
                    // after a second ';' is dropped.
                    string[] split = Lines[i].Split(';');
                    string answer = string.Empty;
                    string question = string.Empty;

                    if (split.Length > 0)
                    {
                        answer = split[0].Trim();
                    }
                    if (split.Length > 1)
                    {
                        question = split[1].Trim();
                    }

                    // Lines with an empty answer, such as blank lines, add nothing to either list,
                    // which keeps Answer and Question the same length.
                    if (answer.Length > 0)
                    {
                        Current.Answer.Add(answer);
                        Current.Question.Add(question);
                    }
                }
            }
        }

        public string[] GetCategories()
        {
            try
            {
                List<string> retList = new List<string>();
                foreach (PuzzleWordsList myList in List)
                {
                    retList.Add(myList.Name);
                }
                return retList.ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Adds one (answer, question) row per word of the chosen category. An out-of-range index,
        /// or any exception from adding rows, is swallowed, and rows already added stay in the
        /// grid.
        /// </summary>
        public void AddWordsToDataGridView(int categoryIndex, DataGridView dgv)
        {
            try
            {
                PuzzleWordsList TmpList = List.ElementAt(categoryIndex);
                for (int i = 0; i < TmpList.Count; i++)
                {
                    dgv.Rows.Add(TmpList.Answer.ElementAt(i), TmpList.Question.ElementAt(i));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

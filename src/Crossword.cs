/*
 * Builds a grid crossword whose clues sit inside cells beside their words, with small arrows
 * toward the first letters, and renders it for bitmaps, printing and document export.
 * Generate(bool, bool) resets the bordered grid and blocks image-box cells. It then tries to seed
 * one horizontal and one vertical word at random, and keeps placing the pending word that crosses
 * the most letters until none fits. Afterwards it can drop words crossing nothing, straightens
 * clashing arrow pairs and numbers clue cells in reading order. Draw scales every 96-DPI size to
 * Dpi and layers the output; the save and print methods swap Dpi and ShowLetters per variant, then
 * restore both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace puzzle_generator
{
	/// <summary>
    /// Provides all the methods and properties to generate crosswords and puzzles.
	/// </summary>
    [Serializable]
    public class Crossword : PuzzleBase
    {
        /// <summary>
        /// Cell grid indexed [x, y], sized (Width + 2) by (Height + 2). The outer ring is Border,
        /// so reading a neighbor at x ± 1 or y ± 1 of any inner cell stays inside the array. A
        /// cell's type is a bit set of CrosswordFieldTypes. Letters OR in WordHorizontal or
        /// WordVertical, so a crossing carries both bits.
        /// </summary>
        CrosswordFieldType[,] field;

        #region public attributes

        /// <summary>
        /// Image regions given in 1-based grid cells. SetImageBoxesToField blocks their cells
        /// before words are placed, and DrawFieldImageBoxes paints them over the background.
        /// </summary>
        public List<ImageBox> ImageBoxList;      

        /// <summary>
        /// Word list whose array index is the word's id throughout: wordsType, wordsNumber,
        /// wordsPosition and each cell's index all refer to it. Generate(bool, bool) reads whatever
        /// SetWords last stored here.
        /// </summary>
        public string[] words;
        /// <summary>
        /// Clue for the word at the same index. DrawFieldText and the exports read questions[i] for
        /// words[i], so this needs at least as many entries as words.
        /// </summary>
        public string[] questions;
        /// <summary>
        /// Per-word placement state. It holds WordHorizontal or WordVertical once the word is
        /// inserted, the array default 0 while the word is still pending, and
        /// CrosswordWordType.Unused after RemoveWord. IsWordLonely and the exports branch on it.
        /// </summary>
        public byte[] wordsType;
        /// <summary>
        /// Clue number per word. The Insert methods first store the word's own index here.
        /// SortFieldNumbers then overwrites it with the 1-based number of its clue cell, and the
        /// exports use that number minus one as the slot.
        /// </summary>
        public int[] wordsNumber;        
        /// <summary>
        /// Count of words currently on the grid. Init clears it, each Insert method adds one and
        /// RemoveWord subtracts one. The exports size their per-clue arrays with it.
        /// </summary>
        public int NumberOfWords;
        /// <summary>
        /// Cell of each placed word's first letter. RemoveWord and IsWordLonely walk
        /// words[i].Length cells from here in the word's direction.
        /// </summary>
        Point[] wordsPosition;      

        /// <summary>
        /// Fraction of the cell size used for an arrow's inset and half-width, and, times 0.4, for
        /// its stem width. With 32 px cells: 0.14 × 32 = 4.48 px, and the stem is 1.79 px.
        /// </summary>
        private const float arrowScale1 = 0.14f; // 0.14
        /// <summary>
        /// Fraction of the cell size used for an arrow's length; with 32 px cells, 0.30 × 32 = 9.6
        /// px.
        /// </summary>
        private const float arrowScale2 = 0.30f; // 0.3

        public int test;

        #endregion

        #region public properties

        /// <summary>
        /// Hidden property (not in the PropertyGrid).
        /// </summary>
        [Browsable(false)]
        public string VisibleCharacters { get; set; }

        /// <summary>
        /// The width of the field in characters.
        /// </summary>
        [Browsable(false)]
        public int Width { get; set; }

        /// <summary>
        /// The height of the field in characters.
        /// </summary>
        [Browsable(false)]
        public int Height { get; set; }

        /// <summary>
        /// Reject all words without enough neightbors.
        /// </summary>
        [Browsable(false)]
        public bool RejectLonelyWords { get; set; }

        /// <summary>
        /// When true, placing a word flags the cells on both long sides of each letter, skipping
        /// clue cells. Horizontal words set EmptySpace and vertical words set EmptySpaceVertical.
        /// The Check methods then refuse to lay a same-direction word over those cells, which keeps
        /// parallel words from touching side by side while still allowing crossings.
        /// </summary>
        [Browsable(false)]
        public bool RequireEmptySpace { get; set; }

        /// <summary>
        /// Size of the image in DPI (dots per inch).
        /// </summary>
        [LocalizedCategory("PropOptions")]
        [Browsable(false)]
        public float Dpi { get; set; }

        // Output options

        /// <summary>
        /// Hidden property (not in the PropertyGrid).
        /// </summary>
        [Browsable(false)]
        public bool ShowLetters { get; set; }
        [Browsable(false)]
        public bool ShowSolutionText { get; set; }
        /// <summary>
        /// Text whose letters UpdateSolutionText assigns to grid cells. DrawExtraInfo draws one
        /// slot per character of it.
        /// </summary>
        [Browsable(false)]
        public string SolutionText { get; set; }
        /// <summary>
        /// Enables VisibleChars. The listed characters are printed in the grid even when
        /// ShowLetters is false, and they take no solution number.
        /// </summary>
        [Browsable(false)]
        public bool ShowVisibleChars { get; set; }
        [Browsable(false)]
        public string VisibleChars { get; set; }
        /// <summary>
        /// Set by UpdateFieldCounter after generation; counts cells holding any letter.
        /// </summary>
        [Browsable(false)]
        public int UsedFields { get; set; }
        /// <summary>
        /// Counts cells inside the playing area whose type is exactly None or Shared.
        /// </summary>
        [Browsable(false)]
        public int FreeFields { get; set; }
        /// <summary>
        /// Counts cells whose type is exactly both word bits, that is, plain crossings.
        /// </summary>
        [Browsable(false)]
        public int SharedFields { get; set; }
        /// <summary>
        /// Set by CountLonelyWords: the number of placed words none of whose letters lies on a
        /// crossing.
        /// </summary>
        [Browsable(false)]
        public int LonelyWords { get; set; }

        // Shadow Options

        /// <summary>
        /// Get/Set whether the shadow is enabled or not.
        /// </summary>
        [LocalizedCategory("PropShadowCategory")]
        [DefaultValue(true)]
        [Browsable(true)]
        [LocalizedDescription("PropShadowEnabledDesc")]
        [LocalizedDisplayName("ShadowEnabledName")]
        [TypeConverter(typeof(BooleanconverterDE))]
        public bool ShadowEnabled { get; set; }

        /// <summary>
        /// Get/Set the shadow's color.
        /// </summary>
        [LocalizedCategory("PropShadowCategory")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [LocalizedDescription("PropShadowColorDesc")]
        [LocalizedDisplayName("ShadowColorName")]
        public Color ShadowColor { get; set; }

        /// <summary>
        /// Get/Set the shadow's blurring.
        /// </summary>
        [LocalizedCategory("PropShadowCategory")]
        [Browsable(true)]
        [LocalizedDescription("PropShadowBlurDesc")]
        [LocalizedDisplayName("ShadowBlurName")]
        [DefaultValue(4f)]
        public float ShadowBlur { get; set; }

        /// <summary>
        /// Horizontal offset for the shadow.
        /// </summary>
        [LocalizedCategory("PropShadowCategory")]
        [Browsable(true)]
        [LocalizedDescription("PropShadowPosXDesc")]
        [LocalizedDisplayName("ShadowPosXName")]
        [DefaultValue(3f)]
        public float ShadowPosX { get; set; }

        /// <summary>
        /// Vertical offset for the shadow.
        /// </summary>
        [LocalizedCategory("PropShadowCategory")]
        [Browsable(true)]
        [LocalizedDescription("PropShadowposYDesc")]
        [LocalizedDisplayName("ShadowPosYName")]
        [DefaultValue(3f)]
        public float ShadowPosY { get; set; }

        // Background Options

        /// <summary>
        /// First background color.
        /// </summary>
        [LocalizedCategory("PropBackground")]
        [LocalizedDescription("PropBackgroundDesc1")]
        [DefaultValue(typeof(Color), "LightSteelBlue")]
        [Browsable(true)]
        [LocalizedDisplayName("PropBackgroundColor1")]
        public Color BgColor1 { get; set; }

        /// <summary>
        /// Second background color.
        /// </summary>
        [LocalizedCategory("PropBackground")]
        [LocalizedDescription("PropBackgroundDesc2")]
        [DefaultValue(typeof(Color), "Gainsboro")]
        [Browsable(true)]
        [LocalizedDisplayName("PropBackgroundColor2")]
        public Color BgColor2 { get; set; }

        /// <summary>
        /// Size of the outer border in pixels at 96 DPI.
        /// </summary>
        [LocalizedCategory("PropBackground")]
        [LocalizedDescription("PropBackgroundBorderSizeDesc")]
        [DefaultValue(5f)]
        [LocalizedDisplayName("PropBackgroundBorderSize")]

        public float BorderSize
        {
            get
            {
                return BorderSizePrivate;
            }
            set
            {
                // Values outside 0..50 are pinned, so setting 80 stores 50 and -2 stores 0. The
                // value is in 96-DPI pixels, and Draw scales it to Dpi.
                BorderSizePrivate = Clamp(value, 0f, 50f);
            }
        }
        private float BorderSizePrivate;

        /// <summary>
        /// Border color.
        /// </summary>
        [LocalizedCategory("PropBackground")]
        [LocalizedDescription("PropBackgroundBorderColorDesc")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Browsable(true)]
        [LocalizedDisplayName("PropBackgroundBorderColor")]
        public Color BorderColor { get; set; }
        
        // Fields Options
        
        /// <summary>
        /// Size of a field.
        /// </summary>
        [LocalizedCategory("PropFields")]
        [LocalizedDescription("PropFieldSizeDesc")]
        [DefaultValue(typeof(Size), "32, 32")]
        [LocalizedDisplayName("PropFieldSize")]
        public Size FieldSize { get; set; }

        /// <summary>
        /// Size of the border of a field.
        /// </summary>
        [LocalizedCategory("PropFields")]
        [LocalizedDescription("PropFieldBorderSizeDesc")]
        [DefaultValue(1f)]
        [Browsable(true)]
        [LocalizedDisplayName("PropFieldBorderSize")]
        public float FieldBorderSize
        {
            get
            {
                return FieldBorderSizePrivate;
            }
            set
            {
                // Uses the same 0..50 clamp as BorderSize. Draw scales and rounds the result, so 1
                // at 300 DPI becomes 3 px.
                FieldBorderSizePrivate = Clamp(value, 0f, 50f);
            }
        }
        private float FieldBorderSizePrivate;

        /// <summary>
        /// Color of the border of a field.
        /// </summary>
        [LocalizedCategory("PropFields")]
        [LocalizedDescription("PropFieldBorderColorDesc")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [LocalizedDisplayName("PropFieldBorderColor")]
        public Color FieldBorderColor { get; set; }

        // Character Fields Options

        /// <summary>
        /// Font used for visible characters.
        /// </summary>
        [LocalizedCategory("PropLetterFields")]
        [LocalizedDescription("PropCharFieldFontDesc")]
        [DefaultValue(typeof(Font), "Arial, 12pt")]
        [Browsable(true)]
        [LocalizedDisplayName("PropCharFieldFont")]
        public Font CharFieldFont { get; set; }

        /// <summary>
        /// Font color used for visible characters.
        /// </summary>
        [LocalizedCategory("PropLetterFields")]
        [LocalizedDescription("PropCharFieldFontColorDesc")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [LocalizedDisplayName("PropCharFieldFontColor")]
        public Color CharFieldFontColor { get; set; }

        /// <summary>
        /// Background color of character fields.
        /// </summary>
        [LocalizedCategory("PropLetterFields")]
        [LocalizedDescription("PropCharFieldBgColorDesc")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Browsable(true)]
        [LocalizedDisplayName("PropCharFieldBgColor")]
        public Color CharFieldBgColor { get; set; }

        /// <summary>
        /// Convert characters to uppercase
        /// </summary>
        [LocalizedCategory("PropLetterFields")]
        [LocalizedDescription("PropConvertToUppercaseDesc")]
        [DefaultValue(true)]
        [Browsable(true)]
        [LocalizedDisplayName("PropConvertToUppercase")]
        [TypeConverter(typeof(BooleanconverterDE))]
        public bool ConvertToUppercase { get; set; }

        /// <summary>
        /// Convert characters to lowercase
        /// </summary>
        [LocalizedCategory("PropLetterFields")]
        [LocalizedDescription("PropConvertToLowercaseDesc")]
        [DefaultValue(false)]
        [Browsable(true)]
        [LocalizedDisplayName("PropConvertToLowercase")]
        [TypeConverter(typeof(BooleanconverterDE))]
        public bool ConvertToLowercase { get; set; }

        // Solution Numbers Options

        /// <summary>
        /// Font used for solution numbers.
        /// </summary>
        [LocalizedCategory("PropSolutionNumbers")]
        [LocalizedDescription("PropSolutionNumberFontDesc")]
        [DefaultValue(typeof(Font), "Arial, 7pt")]
        [Browsable(true)]
        [LocalizedDisplayName("PropSolutionNumberFont")]
        public Font SolutionNumberFont { get; set; }

        /// <summary>
        /// Font color used for solution numbers.
        /// </summary>
        [LocalizedCategory("PropSolutionNumbers")]
        [LocalizedDescription("PropSolutionNumberColorDesc")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [LocalizedDisplayName("PropSolutionNumberColor")]
        public Color SolutionNumberColor { get; set; }

        /// <summary>
        /// Color of the circles around solution numbers.
        /// </summary>
        [LocalizedCategory("PropSolutionNumbers")]
        [LocalizedDescription("PropSolutionCircleColorDesc")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [LocalizedDisplayName("PropSolutionCircleColor")]
        public Color SolutionCircleColor { get; set; }

        // Question Fields Options

        /// <summary>
        /// Show field numbers instead of words.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropShowNumbersDesc")]
        [DefaultValue(false)]
        [Browsable(false)]
        [LocalizedDisplayName("PropShowNumbers")]
        public bool ShowNumbers { get; set; }

        /// <summary>
        /// Font used for field numbers.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropNumFieldFontDesc")]
        [DefaultValue(typeof(Font), "Arial, 12pt")]
        [Browsable(true)]
        [LocalizedDisplayName("PropNumFieldFont")]
        public Font NumFieldFont { get; set; }

        /// <summary>
        /// Font used for field texts.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropNumFieldTextFontDesc")]
        [DefaultValue(typeof(Font), "Arial, 7pt")]
        [Browsable(true)]
        [LocalizedDisplayName("PropNumFieldTextFont")]
        public Font NumFieldTextFont { get; set; }

        /// <summary>
        /// Font color of the number fields.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropNumFieldFontColorDesc")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Browsable(true)]
        [LocalizedDisplayName("PropNumFieldFontColor")]
        public Color NumFieldFontColor { get; set; }

        /// <summary>
        /// Background color of the number fields.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropNumFieldBgColorDesc")]
        [DefaultValue(typeof(Color), "DimGray")]
        [Browsable(true)]
        [LocalizedDisplayName("PropNumFieldBgColor")]
        public Color NumFieldBgColor { get; set; }

        /// <summary>
        /// Color of the small arrows in number fields.
        /// </summary>
        [LocalizedCategory("PropQuestionFields")]
        [LocalizedDescription("PropNumFieldArrowColorDesc")]
        [DefaultValue(typeof(Color), "Black")]
        [Browsable(true)]
        [LocalizedDisplayName("PropNumFieldArrowColor")]
        public Color NumFieldArrowColor { get; set; }
        #endregion

        #region public methods
        /// <summary>
        /// Reallocates the grid for the current Width and Height and clears it. Every method that
        /// walks 1..Width and 1..Height assumes Init ran after the last size change. The Insert and
        /// Check methods rely on the Border ring laid down here.
        /// </summary>
        private void Init()
        {
            // The + 2 adds a one-cell ring around the Width × Height playing area.
            field = new CrosswordFieldType[Width + 2, Height + 2];

            // Initialize array
            for (int y = 0; y < field.GetLength(1); y++)
            {
                for (int x = 0; x < field.GetLength(0); x++)
                {
                    // A '\0' letter and -1 for index, solution number and word number mean "none".
                    // UpdateSolutionText looks for solutionNumber -1 when picking free cells.
                    field[x, y].character = '\0';
                    field[x, y].type = (byte)CrosswordFieldTypes.None;
                    field[x, y].index = -1;
                    field[x, y].solutionNumber = -1;
                    field[x, y].arrowType = CrosswordArrowType.None;
                    field[x, y].wordNumber = -1;
                }
            }

            // close the field
            for (int x = 0; x < field.GetLength(0); x++)
            {
                // Top and bottom rows of the ring.
                field[x, 0].type = (byte)CrosswordFieldTypes.Border;
                field[x, Height + 2 - 1].type = (byte)CrosswordFieldTypes.Border;
            }

            // Starts at 1 and stops before the last row, because the loop above already set the
            // corners.
            for (int y = 1; y < field.GetLength(1) - 1; y++)
            {
                field[0, y].type = (byte)CrosswordFieldTypes.Border;
                field[Width + 2 - 1, y].type = (byte)CrosswordFieldTypes.Border;
            }

            test = 0;
            // Starts the placed-word count over for the fresh grid.
            NumberOfWords = 0;
        }

        /// <summary>
        /// Sets defaults that match the DefaultValue attributes, then runs Init, so a new instance
        /// has an empty 16 × 16 grid ready to draw.
        /// </summary>
        public Crossword()
        {
            // do not override set the words and questions when calling a new Generate() call
            IsUnitTest = false;

            // set some default options

            ConvertToUppercase = true;
            ConvertToLowercase = false;

            // -----

            RequireEmptySpace = false;

            // Empty arrays rather than null, so draws and exports that run before the first
            // Generate find nothing to iterate.
            words = new string[0];
            questions = new string[0];

            wordsType = new byte[0];
            wordsNumber = new int[0];

            Dpi = 96;

            // Fixed seed: two instances given the same words and the same call order pick the same
            // positions and the same solution cells.
            random = new System.Random(12);

            ImageBoxList = new List<ImageBox>();

            ShowLetters = false;
            
            SolutionText = "Puzzle";
            ShowSolutionText = true;
            ShowVisibleChars = true;
            // Characters printed in the grid even in the puzzle view; they are skipped when
            // numbering solution letters.
            VisibleChars = "-_()/'\"+~=";

            // background

            BgColor1 = Color.LightSteelBlue;
            BgColor2 = Color.Gainsboro;
            BorderSize = 5f;
            BorderColor = Color.Transparent;

            // field

            FieldSize = new Size(32, 32);
            FieldBorderSize = 1f;
            FieldBorderColor = Color.Black;

            CharFieldFont = new Font("Arial", 12);
            CharFieldFontColor = Color.Black;
            CharFieldBgColor = Color.WhiteSmoke;

            ShowNumbers = false;
            NumFieldFont = new Font("Arial", 12);
            NumFieldTextFont = new Font("Arial", 7);
            NumFieldFontColor = Color.WhiteSmoke;
            NumFieldBgColor = Color.DimGray;
            NumFieldArrowColor = Color.Black;

            SolutionNumberFont = new Font("Arial", 7);
            SolutionNumberColor = Color.Black;
            SolutionCircleColor = Color.Black;

            // shadow

            ShadowEnabled = true;
            ShadowColor = Color.Black;
            ShadowBlur = 4f;
            ShadowPosX = 3f;
            ShadowPosY = 3f;

            UsedFields = 0;
            FreeFields = 0;
            SharedFields = 0;

            NumPrintPages = 2;

            // Must be set before the Init call below, which sizes the grid from these values.
            Width = 16;
            Height = 16;

            Init();
        }

        /// <summary>
        /// Adds a new ImageBox object to the list.
        /// </summary>
        /// <param name="ib">The new ImageBox object.</param>
        public void AddImageBox(ImageBox ib)
        {
            ImageBoxList.Add(ib);
        }

        /// <summary>
        /// Removes an ImageBox object from the list.
        /// </summary>
        /// <param name="ib">The ImageBox object to remove.</param>
        public void RemoveImageBox(ImageBox ib)
        {
            // List.Remove leaves the list unchanged when the box is not in it.
            ImageBoxList.Remove(ib);
        }

        /// <summary>
        /// Used for the crossword position sort algorithm.
        /// </summary>
        /// <param name="x">The x-position of the field.</param>
        /// <param name="y">The y-position of the field.</param>
        /// <returns>A number which includes the distance to the words' surroundings.</returns>
        private int GetNumberOfNeighbors(int x, int y)
        {
            // Scores a candidate clue cell for the Insert methods. A Shared cell scores 4, the top
            // score. Any other occupied cell scores -1, so it loses to every free cell. A free
            // cell scores the number of its four neighbors that are not None: a free cell with
            // Border above and a letter to its left scores 2. Higher means more hemmed in.
            if ((field[x, y].type == (byte)CrosswordFieldTypes.Shared)) return 4;

            if (field[x, y].type != (byte)CrosswordFieldTypes.None) return -1;

            int counter = 0;
            // The bound checks substitute Border for positions outside the array, which only arise
            // when x or y already lies on the ring.
            byte[] field_types = new byte[4]
            {
					((x          > 0) ? field[x - 1, y].type : (byte)CrosswordFieldTypes.Border),
					((x < Width  + 1) ? field[x + 1, y].type : (byte)CrosswordFieldTypes.Border),
					((y          > 0) ? field[x, y - 1].type : (byte)CrosswordFieldTypes.Border),
					((y < Height + 1) ? field[x, y + 1].type : (byte)CrosswordFieldTypes.Border)
            };

            for (int l = 0; l < 4; l++)            
                if (field_types[l] != (byte)CrosswordFieldTypes.None) counter++;            

            return counter;
        }

        /// <summary>
        /// Records word number index as starting at (x, y) and running right, then writes it into
        /// the grid. Its clue goes to the highest-scoring of three cells: left of the first letter
        /// (arrow right), above it (arrow bending down) or below it (arrow bending up). Callers
        /// check the spot with CheckWordAtPositionHorizontal in the same step, without other
        /// inserts in between.
        /// </summary>
        private void InsertWordAtPositionHorizontal(int x, int y, string word, int index)
        {
            wordsType[index] = (byte)CrosswordFieldTypes.WordHorizontal;
            wordsNumber[index] = index;
            wordsPosition[index].X = x;
            wordsPosition[index].Y = y;

            // Candidate 0 is left of the first letter, 1 is above it and 2 is below it; arrows[n]
            // matches each one.
            int[] x_arr = { x - 1, x, x };
            int[] y_arr = { y, y - 1, y + 1 };
            CrosswordArrowType[] arrows = {
                                              CrosswordArrowType.HorizontalRight,
                                              CrosswordArrowType.HorizontalDown,
                                              CrosswordArrowType.HorizontalUp
                                          };

            int neighbor0 = GetNumberOfNeighbors(x_arr[0], y_arr[0]);
            int neighbor1 = GetNumberOfNeighbors(x_arr[1], y_arr[1]);
            int neighbor2 = GetNumberOfNeighbors(x_arr[2], y_arr[2]);

            // Picks the highest score; ties go to the lower candidate. Scores 1, 3, 2 give n = 1;
            // scores 2, 2, 2 give n = 0; scores 0, 1, 3 give n = 2.
            int n = (neighbor1 > neighbor0) ? ((neighbor2 > neighbor1) ? 2 : 1) : ((neighbor2 > neighbor0) ? 2 : 0);

            field[x_arr[n], y_arr[n]].character = '\0';
            field[x_arr[n], y_arr[n]].index = index;
            field[x_arr[n], y_arr[n]].arrowType = arrows[n];
            // Plain assignment rather than OR, so the clue cell holds exactly ArrowPlace.
            // SortFieldNumbers and SwapBadArrowFields match on that exact value.
            field[x_arr[n], y_arr[n]].type = (byte)CrosswordFieldTypes.ArrowPlace;

            // check if the left field has already been a "horizontal arrow"-field
            if (field[x - 1, y].type != (byte)CrosswordFieldTypes.ArrowPlace)
            {
                // When the clue went left, that cell is exactly ArrowPlace and is left alone.
                // Otherwise the cell before the word is linked to this word and flagged
                // WordArrowPlace.
                field[x - 1, y].index = index;
                field[x - 1, y].type |= (byte)CrosswordFieldTypes.WordArrowPlace;
            }
           
            // Writes each letter and ORs in WordHorizontal, so a crossing cell keeps its
            // WordVertical bit. x ends one past the last letter.
            for (int charPosition = 0; charPosition < word.Length; charPosition++)
            {
                field[x, y].character = word[charPosition];
                field[x, y].index = index;

                field[x, y].type |= (byte)CrosswordFieldTypes.WordHorizontal;

                // Clue cells are skipped, so they never gain the EmptySpace flag.
                if (RequireEmptySpace)
                {
                    if ((field[x, y - 1].type & (byte)CrosswordFieldTypes.ArrowPlace) == 0)
                        field[x, y - 1].type |= (byte)CrosswordFieldTypes.EmptySpace;
                    if ((field[x, y + 1].type & (byte)CrosswordFieldTypes.ArrowPlace) == 0)
                        field[x, y + 1].type |= (byte)CrosswordFieldTypes.EmptySpace;
                }

                x++;
            }

            // check if the right field has already been a "horizontal arrow"-field
            if (field[x, y].type != (byte)CrosswordFieldTypes.ArrowPlace)
            {
                // x now points at the cell right after the last letter, which gets the same link
                // and flag as the cell before the word.
                field[x, y].index = index;
                field[x, y].type |= (byte)CrosswordFieldTypes.WordArrowPlace;
            }

            NumberOfWords++;
        }

        /// <summary>
        /// Vertical counterpart of the horizontal insert. The clue candidates are above the first
        /// letter (VerticalDown), left of it (VerticalRight) and right of it (VerticalLeft). The
        /// highest GetNumberOfNeighbors score wins, with ties going to the lower candidate.
        /// </summary>
        private void InsertWordAtPositionVertical(int x, int y, string word, int index)
        {

            wordsType[index] = (byte)CrosswordFieldTypes.WordVertical;
            wordsNumber[index] = index;
            wordsPosition[index].X = x;
            wordsPosition[index].Y = y;

            int[] x_arr = { x, x - 1, x + 1 };
            int[] y_arr = { y - 1, y, y };
            CrosswordArrowType[] arrows = {
                                            CrosswordArrowType.VerticalDown,
                                            CrosswordArrowType.VerticalRight,
                                            CrosswordArrowType.VerticalLeft
                                          };

            int neighbor0 = GetNumberOfNeighbors(x_arr[0], y_arr[0]);
            int neighbor1 = GetNumberOfNeighbors(x_arr[1], y_arr[1]);
            int neighbor2 = GetNumberOfNeighbors(x_arr[2], y_arr[2]);

            // Same tie rule as the horizontal insert: scores 0, 0, 1 give n = 2, and equal scores
            // give n = 0.
            int n = (neighbor1 > neighbor0) ? ((neighbor2 > neighbor1) ? 2 : 1) : ((neighbor2 > neighbor0) ? 2 : 0);

            field[x_arr[n], y_arr[n]].character = '\0';
            field[x_arr[n], y_arr[n]].index = index;
            field[x_arr[n], y_arr[n]].arrowType = arrows[n];
            field[x_arr[n], y_arr[n]].type = (byte)CrosswordFieldTypes.ArrowPlace;
            
            // check if the upper field has already been a "vertical arrow"-field
            if (field[x, y - 1].type != (byte)CrosswordFieldTypes.ArrowPlace)
            {
                field[x, y - 1].index = index;
                field[x, y - 1].type |= (byte)CrosswordFieldTypes.WordArrowPlace;
            }

            for (int charPosition = 0; charPosition < word.Length; charPosition++)
            {
                field[x, y].character = word[charPosition];
                field[x, y].index = index;

                // ORs in WordVertical, so a crossing cell keeps its WordHorizontal bit.
                field[x, y].type |= (byte)CrosswordFieldTypes.WordVertical;

                // Flags the left and right neighbors of each letter; a horizontal word may still
                // cross these cells, but a vertical word may not lie on them.
                if (this.RequireEmptySpace)
                {
                    if ((field[x - 1, y].type & (byte)CrosswordFieldTypes.ArrowPlace) == 0)
                        field[x - 1, y].type |= (byte)CrosswordFieldTypes.EmptySpaceVertical;
                    if ((field[x + 1, y].type & (byte)CrosswordFieldTypes.ArrowPlace) == 0)
                        field[x + 1, y].type |= (byte)CrosswordFieldTypes.EmptySpaceVertical;
                }

                y++;
            }

            // check if the bottom field has already been a "vertical arrow"-field
            if (field[x, y].type != (byte)CrosswordFieldTypes.ArrowPlace)
            {
                // y now points at the cell below the last letter, which gets the same link and
                // flag as the cell above the word.
                field[x, y].index = index;
                field[x, y].type |= (byte)CrosswordFieldTypes.WordArrowPlace;
            }

            NumberOfWords++;
        }

        /// <summary>
        /// Seeds the grid with one word at up to 10 random spots. It returns false for an empty or
        /// too-long word, or when all 10 tries fail. The word then stays pending for the greedy
        /// loop in Generate.
        /// </summary>
        private bool InsertFirstWordHorizontal(string word, int number)
        {
            if (word.Length <= 0) return false;

            // Number of start columns that fit. With Width 16 and a 5-letter word there are 12
            // starts, columns 1..12, so the last letter lands at most on column 16.
            int number_of_poss = Width - word.Length + 1;
            if (number_of_poss <= 0) return false;

            int x, y;
            for (int loop = 0; loop < 10; loop++)
            {
                // Random.Next excludes its upper bound, so Next(1, 13) gives 1..12.
                x = random.Next(1, number_of_poss + 1);
                // Rows 3..Height − 2 keep the seed away from the top and bottom two rows; with
                // Height 16, Next(3, 15) gives 3..14.
                y = random.Next(3, Height + 1 - 2);
                if (CheckWordAtPositionHorizontal(x, y, word) > -1)
                {
                    InsertWordAtPositionHorizontal(x, y, word, number);
                    return true;
                }
            }
            return false;
        }

        private bool InsertFirstWordVertical(string word, int number)
        {
            if (word.Length <= 0) return false;

            int number_of_poss = Height - word.Length + 1;
            if (number_of_poss <= 0) return false;

            int x, y;
            for (int loop = 0; loop < 10; loop++)
            {
                // Columns 3..Width − 2, mirroring the row range of the horizontal seed.
                x = random.Next(3, Width + 1 - 2);
                y = random.Next(1, number_of_poss + 1);
                if (CheckWordAtPositionVertical(x, y, word) > -1)
                {
                    InsertWordAtPositionVertical(x, y, word, number);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns how many letters of word, placed at (x, y) and running right, would land on
        /// matching letters of vertical words. It returns -1 when the spot is invalid. A result of
        /// 0 is a valid spot that crosses nothing, and Generate still accepts it.
        /// </summary>
        private int CheckWordAtPositionHorizontal(int x, int y, string word)
        {
            // Rejects the start when all three clue candidates (above, left of and below the first
            // letter) are neither None nor Shared. This guarantees that
            // InsertWordAtPositionHorizontal, which takes the highest-scoring candidate, puts the
            // clue on a None or Shared cell.
            if ((field[x, y - 1].type != (byte)CrosswordFieldTypes.None &&
                field[x, y - 1].type != (byte)CrosswordFieldTypes.Shared) && (field[x - 1, y].type != (byte)CrosswordFieldTypes.None &&
                field[x - 1, y].type != (byte)CrosswordFieldTypes.Shared) && (field[x, y + 1].type != (byte)CrosswordFieldTypes.None &&
                field[x, y + 1].type != (byte)CrosswordFieldTypes.Shared)) return -1;

            int charPosition;
            int num_shared_fields = 0;

            for (charPosition = 0; charPosition < word.Length; charPosition++) // for every character in the word
            {
                // A cell is open if it is None or exactly EmptySpaceVertical. Anything else must
                // be exactly WordVertical with the same letter, compared case-sensitively, to
                // count as a crossing. For example, "CAT" at x 3 returns 1 when column 4 holds a
                // vertical word's 'A', and -1 when it holds an 'O'.
                if (field[x + charPosition, y].type != (byte)CrosswordFieldTypes.None &&
                    field[x + charPosition, y].type != (byte)CrosswordFieldTypes.EmptySpaceVertical)
                {
                    if (field[x + charPosition, y].type != (byte)CrosswordFieldTypes.WordVertical ||
                         field[x + charPosition, y].character != word[charPosition] ||
                        (field[x + charPosition, y].type & (byte)CrosswordFieldTypes.EmptySpace) != 0) return -1;
                    else
                        num_shared_fields++;
                }
            }

            //check if the left and right neighbor fields are free
            if (field[x - 1, y].type == (byte)CrosswordFieldTypes.WordHorizontal ||
                 field[x - 1, y].type == (byte)CrosswordFieldTypes.WordVertical ||
                 field[x + charPosition, y].type == (byte)CrosswordFieldTypes.WordHorizontal ||
                 field[x + charPosition, y].type == (byte)CrosswordFieldTypes.WordVertical)
                return -1;

            // Reaching here means the cells right before and after the word are not
            // single-direction word cells. charPosition equals word.Length after the loop, so x +
            // charPosition is the cell after the last letter.
            return num_shared_fields;
        }

        /// <summary>
        /// Vertical counterpart: counts letters landing on matching horizontal words, or returns
        /// -1. The first test requires one of the cells left of, above or right of the first letter
        /// to be None or Shared, for the clue.
        /// </summary>
        private int CheckWordAtPositionVertical(int x, int y, string word)
        {
            if ((field[x - 1, y].type != (byte)CrosswordFieldTypes.None &&
                field[x - 1, y].type != (byte)CrosswordFieldTypes.Shared) && (field[x, y - 1].type != (byte)CrosswordFieldTypes.None &&
                field[x, y - 1].type != (byte)CrosswordFieldTypes.Shared) && (field[x + 1, y].type != (byte)CrosswordFieldTypes.None &&
                field[x + 1, y].type != (byte)CrosswordFieldTypes.Shared)) return -1;

            int charPosition;
            int num_shared_fields = 0;

            for (charPosition = 0; charPosition < word.Length; charPosition++) // for every character in the word
            {
                // Open cells are None or exactly EmptySpace, the flag set beside horizontal words.
                // Anything else must be exactly WordHorizontal with the same letter.
                if (field[x, y + charPosition].type != (byte)CrosswordFieldTypes.None &&
                    field[x, y + charPosition].type != (byte)CrosswordFieldTypes.EmptySpace)
                {
                    if (field[x, y + charPosition].type != (byte)CrosswordFieldTypes.WordHorizontal ||
                         field[x, y + charPosition].character != word[charPosition] ||
                        (field[x, y + charPosition].type & (byte)CrosswordFieldTypes.EmptySpaceVertical) != 0) return -1;
                    else
                        num_shared_fields++;
                }
            }
            //check if the bottom and top neighbor fields are free
            if (field[x, y - 1].type == (byte)CrosswordFieldTypes.WordHorizontal ||
                 field[x, y - 1].type == (byte)CrosswordFieldTypes.WordVertical ||
                 field[x, y + charPosition].type == (byte)CrosswordFieldTypes.WordHorizontal ||
                 field[x, y + charPosition].type == (byte)CrosswordFieldTypes.WordVertical)
                return -1;

            return num_shared_fields;
        }

        /// <summary>
        /// Finds word's best spot over every horizontal start and then every vertical start. It
        /// leaves the highest crossing count and its position in result, or numSharedFields -1 when
        /// nothing fits. Only a strictly higher count replaces the stored one, so the first spot
        /// found wins ties. Horizontal rows are scanned bottom to top, each left to right; then
        /// vertical columns right to left, each top to bottom. A vertical spot beats horizontal
        /// ones only with more crossings. listIndex is left for the caller.
        /// </summary>
        private void CheckWordAtAllPositions(string word, ref WordResult result)
        {
            result.numSharedFields = -1;

            if (word.Length <= 0) return;

            if (word.Length <= Width)
            {
                // On a 16 × 16 grid, a 5-letter word gets 16 × 12 = 192 horizontal checks here,
                // and the vertical loop makes another 192.
                for (int y = Height; y > 0; y--)
                {
                    int number_of_positions = Width + 1 - word.Length;
                    for (int x = 1; x <= number_of_positions; x++)
                    {
                        int num_shared_fields = CheckWordAtPositionHorizontal(x, y, word);
                        if (num_shared_fields > result.numSharedFields)
                        {
                            result.numSharedFields = num_shared_fields;
                            result.x = x;
                            result.y = y;
                            result.horizontal = true;
                        }
                    }
                }
            }

            if (word.Length <= Height)
            {
                for (int x = Width; x > 0; x--)
                {
                    int number_of_positions = Height + 1 - word.Length;
                    for (int y = 1; y <= number_of_positions; y++) // for every position
                    {
                        int num_shared_fields = CheckWordAtPositionVertical(x, y, word);
                        if (num_shared_fields > result.numSharedFields)
                        {
                            result.numSharedFields = num_shared_fields;
                            result.x = x;
                            result.y = y;
                            result.horizontal = false;
                        }
                    }
                }
            }

        }

		/// <summary>
		/// Generates the crossword
		/// </summary>
		/// <param name="words">The array of words that should be used on the crossword</param>
		/// <param name="rejectLonelyWords">If the words should be checked if they are standing alone</param>
        public void Generate(string[] words, bool rejectLonelyWords)
        {
            // With fewer than three words, the grid and the word arrays keep their previous
            // contents. The words parameter shadows the field, so everything below uses the array
            // passed in.
            if (words == null || words.Length < 3)
                return;

            if (words != null)
            {
                // Sized to the passed-in list; every index used below refers to that array.
                wordsType = new byte[words.Length];
                wordsNumber = new int[words.Length];
                wordsPosition = new Point[words.Length];

                int insertWordIndex;
                // Pending word indices; the list shrinks as words are placed.
                List<int> word_list = new List<int>(words.Length);

                for (int wl_index = 0; wl_index < words.Length; wl_index++)
                    word_list.Add(wl_index);

                // insert the first two words
                int max_first_words = 1;
                // Runs once: one try to seed horizontally, then one vertically, each taking the
                // word at the end of the pending list.
                for (int first_word_counter = 0; first_word_counter < max_first_words; first_word_counter++)
                {
                    if (word_list.Count > first_word_counter)
                    {
                        // Takes the last pending index. If the horizontal seed fails, the same
                        // word is tried vertically next.
                        insertWordIndex = word_list[word_list.Count - 1];
                        if (InsertFirstWordHorizontal(words[insertWordIndex], insertWordIndex))
                            word_list.RemoveAt(word_list.Count - 1);
                    }

                    if (word_list.Count > first_word_counter)
                    {
                        insertWordIndex = word_list[word_list.Count - 1];
                        if (InsertFirstWordVertical(words[insertWordIndex], insertWordIndex))
                            word_list.RemoveAt(word_list.Count - 1);
                    }
                }

                // Insert all words
                WordResult best = new WordResult();
                // WordResult is a struct, so best = temp below copies the values rather than
                // sharing them.
                WordResult temp = new WordResult();

                // Each pass places the pending word whose best spot crosses the most letters.
                // Passes repeat until no pending word has any valid spot. A word whose best spot
                // crosses nothing scores 0 and is still placed.
                do
                {
                    best.numSharedFields = -1;
                    // Only the first 500 pending words are scored per pass. This bounds the work,
                    // since each scoring scans the whole grid in both directions.
                    int MAX_CHECK_WORDS = Math.Min(word_list.Count, 500); 

                    for (int i = 0; i < MAX_CHECK_WORDS; i++)
                    {
                        // Set before the call because CheckWordAtAllPositions does not fill
                        // listIndex.
                        temp.listIndex = i;
                        CheckWordAtAllPositions(words[word_list[i]], ref temp);
                        // Strictly greater, so among equal scores the word earlier in the pending
                        // list wins.
                        if (temp.numSharedFields > best.numSharedFields)
                            best = temp;
                    }

                    if (best.numSharedFields > -1)
                    {
                        insertWordIndex = word_list[best.listIndex];
                        if (best.horizontal)
                            InsertWordAtPositionHorizontal(best.x, best.y, words[insertWordIndex], insertWordIndex);
                        else
                            InsertWordAtPositionVertical(best.x, best.y, words[insertWordIndex], insertWordIndex);
                        // listIndex is still valid, because the list does not change between
                        // scoring and removal.
                        word_list.RemoveAt(best.listIndex);
                    }

                } while (best.numSharedFields > -1);

                // Runs before numbering. The clue cells of removed words lose their ArrowPlace
                // bit, so they get no number.
                if (rejectLonelyWords)
                    RemoveLonelyWords();

                // Swapping moves clue cells, so it must come before numbering for the numbers to
                // follow reading order.
                SwapBadArrowFields();
                SortFieldNumbers();
            }
        }

        /// <summary>
        /// Recounts UsedFields, FreeFields and SharedFields over the playing area. Used tests bits,
        /// while Free and Shared compare exact types. A letter cell with an extra flag such as
        /// EmptySpace therefore counts as used but not shared. A plain crossing adds one to both
        /// UsedFields and SharedFields.
        /// </summary>
        public void UpdateFieldCounter()
        {
            UsedFields = 0;
            FreeFields = 0;
            SharedFields = 0;

            for (int i = 1; i <= Height; i++)
            {
                for (int j = 1; j <= Width; j++)
                {
                    // Convert.ToInt32 turns the bool into 1 or 0.
                    UsedFields += Convert.ToInt32((field[j, i].type & (byte)CrosswordFieldTypes.WordHorizontal) != 0 ||
                                                  (field[j, i].type & (byte)CrosswordFieldTypes.WordVertical) != 0);
                    FreeFields += Convert.ToInt32((field[j, i].type == (byte)CrosswordFieldTypes.None) ||
                                                  (field[j, i].type == (byte)CrosswordFieldTypes.Shared));
                    SharedFields += Convert.ToInt32((field[j, i].type == ((byte)CrosswordFieldTypes.WordHorizontal |
                                                                          (byte)CrosswordFieldTypes.WordVertical)));
                }
            }
        }

        /// <summary>
        /// Change field arrows if there are two similar fields on the puzzle
        /// </summary>
        public void SwapBadArrowFields()
        {
            // Looks for a HorizontalDown clue above a horizontal word starting at (j, i + 1) whose
            // lower-left neighbor is a VerticalRight clue for a vertical word starting in that
            // same cell. Both would draw bent arrows into one cell. Swapping puts the vertical
            // clue above the start with a straight down arrow, and the horizontal clue left of it
            // with a straight right arrow. At j = 1 the neighbor is the Border ring, which never
            // matches.
            for (int i = 1; i <= Height; i++)
            {
                for (int j = 1; j <= Width; j++)
                {
                    if ((field[j, i].type == (byte)CrosswordFieldTypes.ArrowPlace) &&                        
                        (field[j, i].arrowType == CrosswordArrowType.HorizontalDown) &&                        
                        (field[j - 1, i + 1].type == (byte)CrosswordFieldTypes.ArrowPlace) &&
                        (field[j - 1, i + 1].arrowType == CrosswordArrowType.VerticalRight))
                    {
                        // Whole structs are swapped, so index and wordNumber follow each clue to
                        // its new cell; only arrowType is reset afterwards.
                        CrosswordFieldType fieldTemp = field[j, i];
                        field[j, i] = field[j - 1, i + 1];
                        field[j - 1, i + 1] = fieldTemp;
                        field[j, i].arrowType = CrosswordArrowType.VerticalDown;
                        field[j - 1, i + 1].arrowType = CrosswordArrowType.HorizontalRight;
                    }
                }
            }
        }

        /// <summary>
        /// Numbers clue cells 1, 2, 3 and so on in reading order: top row first, each row left to
        /// right. Each number goes into the cell and into wordsNumber for the cell's word, so clue
        /// cells at (5, 1) and (2, 3) get 1 and 2. Only cells whose type is exactly ArrowPlace
        /// count.
        /// </summary>
        public void SortFieldNumbers()
        {
            int counter = 1;
            for (int j = 1; j <= Height; j++)
            {
                for (int i = 1; i <= Width; i++)
                {
                    if ((field[i, j].type == (byte)CrosswordFieldTypes.ArrowPlace))
                    {
                        int num = field[i, j].index;
                        wordsNumber[num] = counter;
                        field[i, j].wordNumber = counter;
                        counter++;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the given word from the field
        /// </summary>
        /// <param name="index">The index of the word.</param>
        private void RemoveWord(int index)
        {
            // Takes a placed word off the grid by clearing bits only. Its clue cell loses the
            // ArrowPlace bit where the candidate cell still belongs to this word, and its letters
            // lose the word's direction bit. Letters and indexes stay in the cells, crossing cells
            // keep the other word's bit, and any exception is swallowed.
            try
            {
                int x = wordsPosition[index].X;
                int y = wordsPosition[index].Y;

                if (wordsType[index] == (byte)CrosswordFieldTypes.WordHorizontal)
                { // horizontal

                    // clear the left field/arrow
                    if ((field[x - 1, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x - 1, y].index == index)
                        field[x - 1, y].type = (byte)(field[x - 1, y].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // clear the bottom arrow
                    if ((field[x, y + 1].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x, y + 1].index == index)
                        field[x, y + 1].type = (byte)(field[x, y + 1].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // clear the top arrow
                    if ((field[x, y - 1].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x, y - 1].index == index)
                        field[x, y - 1].type = (byte)(field[x, y - 1].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // remove the horizontal lines
                    while (x < wordsPosition[index].X + words[index].Length)
                    {
                        // A crossing cell keeps WordVertical, so the vertical word through it
                        // stays intact.
                        field[x, y].type = (byte)(field[x, y].type & ~(byte)CrosswordFieldTypes.WordHorizontal);
                        x++;
                    }

                    // Unused marks the word as not placed; the exports and the lonely-word
                    // checks skip it.
                    wordsType[index] = CrosswordWordType.Unused;
                }
                else if (wordsType[index] == (byte)CrosswordFieldTypes.WordVertical)
                { // vertical

                    // clear the upper field/arrow
                    if ((field[x, y - 1].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x, y - 1].index == index)
                        field[x, y - 1].type = (byte)(field[x, y - 1].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // clear the left arrow
                    if ((field[x - 1, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x - 1, y].index == index)
                        field[x - 1, y].type = (byte)(field[x - 1, y].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // clear the right arrow
                    if ((field[x + 1, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0 &&
                         field[x + 1, y].index == index)
                        field[x + 1, y].type = (byte)(field[x + 1, y].type & ~(byte)CrosswordFieldTypes.ArrowPlace);

                    // remove the vertical lines
                    while (y < wordsPosition[index].Y + words[index].Length)
                    {
                        field[x, y].type = (byte)(field[x, y].type & ~(byte)CrosswordFieldTypes.WordVertical);
                        y++;
                    }

                    wordsType[index] = CrosswordWordType.Unused;
                }
            }
            catch
            {

            }
            // Runs after the try whether or not a branch matched. RemoveLonelyWords only passes
            // words that IsWordLonely reported, and those are placed.
            NumberOfWords--;
        }

        /// <summary>
        /// True only for a placed word none of whose letter cells also carries the other
        /// direction's bit. Pending words, words marked Unused and any exception give false, so
        /// removed words are neither counted nor removed again.
        /// </summary>
        private bool IsWordLonely(int index)
        {
            try
            {
                int x = wordsPosition[index].X;
                int y = wordsPosition[index].Y;

                if (wordsType[index] == (byte)CrosswordFieldTypes.WordHorizontal)
                { // horizontal

                    // walk along the word
                    while (x < wordsPosition[index].X + words[index].Length)
                    {
                        // check for crossing vertical lines
                        if ((field[x, y].type & (byte)CrosswordFieldTypes.WordVertical) != 0)
                            return false; // word is not lonely
                        x++;
                    }
                    return true; // word is lonley
                }
                else if (wordsType[index] == (byte)CrosswordFieldTypes.WordVertical)
                { // vertical

                    // walk along the word
                    while (y < wordsPosition[index].Y + words[index].Length)
                    {
                        // check for crossing horizontal lines
                        if ((field[x, y].type & (byte)CrosswordFieldTypes.WordHorizontal) != 0)
                            return false; // word is not lonely
                        y++;
                    }
                    return true; // word is lonley
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Sets LonelyWords after generation. With rejectLonelyWords on, every lonely word was
        /// already removed. A word that crosses nothing clears no bit another word relies on, so
        /// the count then comes out 0.
        /// </summary>
        private void CountLonelyWords()
        {
            LonelyWords = 0;
            for (int loop = 0; loop < words.Length; loop++)
                if (IsWordLonely(loop))
                    LonelyWords++;
        }
        // remove all words without enough neightbors
        private void RemoveLonelyWords()
        {
            // Walks the words in index order and removes each one that crosses nothing.
            for (int loop = 0; loop < words.Length; loop++)
                if (IsWordLonely(loop))
                    RemoveWord(loop);
        }

        // Clamps an integer value to a range.
        private int Clamp(int val, int min, int max)
        {
            if (val < min)
                return min;
            return (val > max) ? max : val;
        }
        // Clamps a floating point value to a range.
        private float Clamp(float val, float min, float max)
        {
            if (val < min)
                return min;
            return (val > max) ? max : val;
        }

        // Clamps each ImageBox so it remains in the field, after a crossword was generated and the width was
        // changed afterwards.
        private void ClampImageBoxList()
        {
            // Pulls each box's start into 1..Width and 1..Height, then trims its size to what
            // remains, with a minimum of 1. With Width 16, a box at column 14 with width 5 becomes
            // width 3 and covers columns 14 to 16.
            foreach (ImageBox ib in ImageBoxList)
            {
                int x = Clamp(ib.Rect.X, 1, Width);
                int y = Clamp(ib.Rect.Y, 1, Height);
                int w = Clamp(ib.Rect.Width,  1, Width  - x + 1);
                int h = Clamp(ib.Rect.Height, 1, Height - y + 1);
                ib.Rect.X = x;
                ib.Rect.Y = y;
                ib.Rect.Width  = w;
                ib.Rect.Height = h;
            }
        }
        // Set the ImageBox fields temporarily to CrosswordFieldTypes.Border. This indicates a blockade and causes,
        // that the words don't overlap the ImageBoxes.
        private void SetImageBoxesToField()
        {
            // Clamping first keeps the loops below inside the grid array.
            ClampImageBoxList();
            foreach (ImageBox ib in ImageBoxList)
            {
                for (int y =  ib.Rect.Y;  y < ib.Rect.Y + ib.Rect.Height; y++)
                {
                    for (int x = ib.Rect.X; x < ib.Rect.X + ib.Rect.Width;  x++)
                    {
                        // Border makes the Check methods reject these cells and
                        // GetNumberOfNeighbors score them -1, so words and clues go around the
                        // box. The draw passes paint only cells with word or arrow bits.
                        field[x, y].type = (byte)CrosswordFieldTypes.Border;
                    }
                }
            }
        }
        #endregion

        #region PuzzleBase implementation
        /// <summary>
        /// Stores the array references as given, so later changes to the caller's arrays show up in
        /// the next Generate and draw.
        /// </summary>
        public void SetWords(string[] words, string[] questions)
        {
            this.words = words;
            this.questions = questions;
        }
        /// <summary>
        /// Full regeneration. Init must come first, since it rebuilds the grid for the current size
        /// and wipes the previous puzzle. Image boxes are blocked after that and before placement,
        /// and the counters are read from the finished grid. Call SetWords beforehand; with fewer
        /// than three words the grid stays empty.
        /// </summary>
        public void Generate(bool rejectLonelyWords, bool requireEmptySpace)
        {
            Init();
            this.RequireEmptySpace = requireEmptySpace;
            SetImageBoxesToField();
            Generate(words, rejectLonelyWords);
            UpdateFieldCounter();
            CountLonelyWords();
        }

        private bool IsVisibleCharacter(char c)
        {
            // Case-sensitive lookup in VisibleChars; always false when ShowVisibleChars is off.
            return ShowVisibleChars && VisibleChars.Contains(c);
        }

        private bool IsVisibleCharacterOrWhitespace(char c)
        {
            // Whitespace never gets a solution cell or a numbered box; UpdateSolutionText and
            // DrawExtraInfo both test with this method.
            string whitespace = " \t\r\n";
            return IsVisibleCharacter(c) || whitespace.Contains(c);
        }

        /// <summary>
        /// Assigns the characters of the solution text to randomly chosen letter fields.
        /// </summary>
        /// <returns>True if every character of the solution text was found on the field.</returns>
        public bool UpdateSolutionText()
        {
            // Each character that is neither visible nor whitespace takes the next solution number
            // and a random, still-unnumbered letter cell with the same letter, compared in upper
            // case. "AB A" gives A number 1, skips the space, gives B number 2 and puts number 3
            // on a different A cell. The number advances even when no cell matches, so numbers
            // stay aligned with the boxes DrawExtraInfo draws.
            List<Point> candidates = new List<Point>();
            int solutionNumber = 1;
            bool allFound = true;
            string text = SolutionText.ToUpper();

            // Clears earlier assignments so each call starts over.
            for (int y = 1; y <= Height; y++)
            {
                for (int x = 1; x <= Width; x++)
                {
                    field[x, y].solutionNumber = -1;
                }
            }

            foreach (char c in text)
            {
                if (IsVisibleCharacterOrWhitespace(c))
                    continue;

                candidates.Clear();
                for (int y = 1; y <= Height; y++)
                {
                    for (int x = 1; x <= Width; x++)
                    {
                        // A cell carries at most one number. A text with more A's than the grid
                        // has leaves the extra ones unplaced, and the method then returns false.
                        if (field[x, y].solutionNumber == -1 &&
                            (field[x, y].type & ((byte)CrosswordFieldTypes.WordHorizontal | (byte)CrosswordFieldTypes.WordVertical)) != 0 &&
                            char.ToUpper(field[x, y].character) == c)
                            candidates.Add(new Point(x, y));
                    }
                }

                if (candidates.Count > 0)
                {
                    // Uses the shared seeded random, so the chosen cells depend on how many draws
                    // came before.
                    int pick = random.Next(0, candidates.Count);
                    field[candidates[pick].X, candidates[pick].Y].solutionNumber = solutionNumber;
                }
                else
                    allFound = false;

                solutionNumber++;
            }
            return allFound;
        }

        /// <summary>
        /// Crops src to dst's aspect ratio around its center and leaves dst unchanged, so the image
        /// fills the box. For src 400 × 200 and dst 100 × 100, src keeps width 200 and X shifts by
        /// 100, drawing the middle 200 × 200.
        /// </summary>
        public void ScaleAutoRect(ref RectangleF dst, ref RectangleF src)
        {
            float srcAspect = src.Width / src.Height;
            float dstAspect = dst.Width / dst.Height;
            float width, height;
            if (srcAspect > dstAspect)
            {
                width = src.Height * dstAspect;
                height = src.Height;
                src.X += 0.5f * (src.Width - width);
            }
            else
            {
                height = src.Width / dstAspect;
                width = src.Width;
                src.Y += 0.5f * (src.Height - height);
            }
            src.Width = width;
            src.Height = height;
        }

        /// <summary>
        /// Shrinks dst to src's aspect ratio and centers it, so the whole image shows with empty
        /// bands. For src 400 × 200 and dst 100 × 100, dst becomes 100 × 50 and moves down 25.
        /// </summary>
        public void ScaleZoomRect(ref RectangleF dst, ref RectangleF src)
        {
            float srcAspect = src.Width / src.Height;
            float dstAspect = dst.Width / dst.Height;
            float width, height;
            if (srcAspect > dstAspect)
            {
                width = dst.Width;
                height = dst.Width / srcAspect;
                dst.Y += 0.5f * (dst.Height - height);
            }
            else
            {
                height = dst.Height;
                width = dst.Height * srcAspect;
                dst.X += 0.5f * (dst.Width - width);
            }
            dst.Width = width;
            dst.Height = height;
        }

        /// <summary>
        /// Uses the overlap of the two sizes and centers it in each, so the image is neither scaled
        /// nor stretched. For src 300 × 100 and dst 100 × 100, src starts at X 100 with width 100
        /// and lands at dst's origin. src.X and src.Y are set outright rather than offset.
        /// </summary>
        public void ScaleCenterRect(ref RectangleF dst, ref RectangleF src)
        {
            float width = Math.Min(dst.Width, src.Width);
            float height = Math.Min(dst.Height, src.Height);
            src.X = 0.5f * (src.Width - width);
            src.Y = 0.5f * (src.Height - height);
            src.Width = width;
            src.Height = height;
            dst.X += 0.5f * (dst.Width - width);
            dst.Y += 0.5f * (dst.Height - height);
            dst.Width = width;
            dst.Height = height;
        }

        /// <summary>
        /// Paints one offset square per letter or clue cell onto a transparent bitmap the size of
        /// the image, optionally blurs it, then draws it onto g. The cell fills drawn afterwards
        /// hide the parts under the cells. Any exception shows a message box, and g then gets no
        /// shadow.
        /// </summary>
        private void DrawShadow(Graphics g, int myPixelWidth, int myPixelHeight, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            try
            {
                RectangleF fieldRect = new RectangleF(0f, 0f, myFieldWidth, myFieldHeight);
                float posX, posY;
                float halfBorder = myFieldBorderSize * 0.5f;
                g.SmoothingMode = SmoothingMode.None;
                posY = myBorderSize;
                Brush shadowBrush = new SolidBrush(ShadowColor);
                // One cell plus one border wide, so the shadows of adjacent cells meet without a
                // gap.
                RectangleF shadowRect = new RectangleF(0f, 0f, fieldRect.Width + myFieldBorderSize, fieldRect.Height + myFieldBorderSize);

                // These assignments write back into the properties, so clamped values persist
                // after drawing. Offsets are limited to one cell step in either direction.
                ShadowBlur = Clamp(ShadowBlur, 0f, 20f);
                ShadowPosX = Clamp(ShadowPosX, -(fieldRect.Width + myFieldBorderSize), fieldRect.Width + myFieldBorderSize);
                ShadowPosY = Clamp(ShadowPosY, -(fieldRect.Height + myFieldBorderSize), fieldRect.Height + myFieldBorderSize);

                // Offsets are in 96-DPI pixels; 3 at 300 DPI gives round(9.375) = 9.
                float offsetX = (float)Math.Round(ShadowPosX / 96f * Dpi);
                float offsetY = (float)Math.Round(ShadowPosY / 96f * Dpi);
                float blur = (float)Math.Round(ShadowBlur / 96f * Dpi);

                // Bitmap(width, height, g) takes g's resolution.
                Bitmap shadowBmp = new Bitmap(myPixelWidth, myPixelHeight, g);
                Graphics shadowGraphics = Graphics.FromImage(shadowBmp);
                // ARGB 0 is fully transparent, so only the squares carry color.
                shadowGraphics.Clear(Color.FromArgb(0));

                for (int y = 1; y < Height + 2 - 1; y++)
                {
                    posX = myBorderSize;
                    for (int x = 1; x < Width + 2 - 1; x++)
                    {
                        // Selects cells with a letter or clue bit; Border and flag-only cells cast
                        // no shadow.
                        int usedType = field[x, y].type & ((byte)CrosswordFieldTypes.ArrowPlace |
                                                           (byte)CrosswordFieldTypes.WordHorizontal |
                                                           (byte)CrosswordFieldTypes.WordVertical);
                        fieldRect.X = posX + myFieldBorderSize;
                        fieldRect.Y = posY + myFieldBorderSize;
                        if (usedType != 0)
                        {
                            shadowRect.X = fieldRect.X - halfBorder + offsetX;
                            shadowRect.Y = fieldRect.Y - halfBorder + offsetY;
                            shadowGraphics.FillRectangle(shadowBrush, shadowRect);
                        }
                        posX += myFieldBorderSize + myFieldWidth;
                    }
                    posY += myFieldBorderSize + myFieldHeight;
                }
                shadowGraphics.Dispose();

                // blur by scaling the shadow down and up again
                if (blur > 0f)
                {
                    // Blur works by drawing a copy shrunk by a factor of blur, then stretching it
                    // back up when it is drawn below. A blur of 4 on a 600 px image uses a 150 px
                    // intermediate.
                    Bitmap smallBmp = new Bitmap((int)Math.Round(myPixelWidth / blur), (int)Math.Round(myPixelHeight / blur), g);
                    Graphics smallGraphics = Graphics.FromImage(smallBmp);
                    smallGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    smallGraphics.DrawImage(shadowBmp, 0, 0, smallBmp.Width, smallBmp.Height);
                    smallGraphics.Dispose();
                    shadowBmp.Dispose();
                    shadowBmp = smallBmp;
                }

                // Draws the shadow stretched to full image size. After blurring, this enlarges the
                // small copy and softens its edges.
                g.DrawImage(shadowBmp, 0, 0, myPixelWidth, myPixelHeight);
                shadowBmp.Dispose();
            }
            catch (Exception)
            {
                MessageBox.Show("Exception");
            }
        }

        /// <summary>
        /// Draws each letter or clue cell as a bordered square filled with CharFieldBgColor or
        /// NumFieldBgColor. Cell x's outer edge is myBorderSize + (x − 1) × (border + cell width),
        /// and its fill starts one border further in. With 5, 1 and 32, cell 1 fills from 6 and
        /// cell 2 from 39. The pen is centered on a rectangle one border wider than the cell, so
        /// neighboring lines overlap into one.
        /// </summary>
        private void DrawFieldBackground(Graphics g, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            RectangleF fieldRect = new RectangleF(0f, 0f, myFieldWidth, myFieldHeight);
            float posX, posY;
            float halfBorder = myFieldBorderSize * 0.5f;
            Pen borderPen = new Pen(FieldBorderColor, myFieldBorderSize);
            Brush charFieldBrush = new SolidBrush(CharFieldBgColor);
            Brush numFieldBrush = new SolidBrush(NumFieldBgColor);
            g.SmoothingMode = SmoothingMode.None;
            g.PixelOffsetMode = PixelOffsetMode.HighQuality;
            posY = myBorderSize;

            for (int y = 1; y < Height + 2 - 1; y++)
            {
                posX = myBorderSize;
                for (int x = 1; x < Width + 2 - 1; x++)
                {
                    fieldRect.X = posX + myFieldBorderSize;
                    fieldRect.Y = posY + myFieldBorderSize;

                    if ((field[x, y].type & ((byte)CrosswordFieldTypes.WordHorizontal | (byte)CrosswordFieldTypes.WordVertical)) != 0)
                    {
                        g.DrawRectangle(borderPen, posX + halfBorder, posY + halfBorder, myFieldWidth + myFieldBorderSize, myFieldHeight + myFieldBorderSize);
                        g.FillRectangle(charFieldBrush, fieldRect);
                    }

                    // Tested after the letter bits, so a cell with both kinds of bit ends up with
                    // the clue fill.
                    if ((field[x, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0)
                    {
                        g.DrawRectangle(borderPen, posX + halfBorder, posY + halfBorder, myFieldWidth + myFieldBorderSize, myFieldHeight + myFieldBorderSize);
                        g.FillRectangle(numFieldBrush, fieldRect);
                    }

                    posX += myFieldBorderSize + myFieldWidth;
                }
                posY += myFieldBorderSize + myFieldHeight;
            }

            g.DrawImage(bmp, 0, 0);
        }

        /// <summary>
        /// Draws each clue cell's arrow as a filled triangle, with a short stem when the arrow
        /// bends. Every arrow starts at or beyond the clue cell's edge and reaches into the word's
        /// first cell, which is why DrawField calls this after the cell fills.
        /// </summary>
        private void DrawFieldSmallArrows(Graphics g, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            float posX, posY;
            Brush arrowBrush = new SolidBrush(NumFieldArrowColor);
            float lineWidth = arrowScale1 * myFieldWidth * 0.4f;
            Pen arrowPen = new Pen(NumFieldArrowColor, lineWidth);
            g.SmoothingMode = SmoothingMode.HighQuality;
            PointF[] arrow = new PointF[] { new PointF(0f, 0f), new PointF(0f, 0f), new PointF(0f, 0f) };
            posY = myBorderSize;
            float halfLine = lineWidth * 0.5f;
            // Gap between the clue cell and a bent arrow's tip row or column: 0.2 of a cell, 6.4
            // px with 32 px cells.
            float distance = 0.2f;

            for (int y = 1; y < Height + 2 - 1; y++)
            {
                posX = myBorderSize;
                for (int x = 1; x < Width + 2 - 1; x++)
                {
                    if ((field[x, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0)
                    {
                        switch (field[x, y].arrowType)
                        {
                            // Clue below the word's first letter: the triangle sits in the cell
                            // above, pointing right, with a stem rising from the clue cell's top
                            // edge.
                            case CrosswordArrowType.HorizontalUp:
                                arrow[0].X = posX + myFieldBorderSize + arrowScale1 * myFieldWidth;
                                arrow[1].X = arrow[0].X + arrowScale2 * myFieldWidth;
                                arrow[2].X = arrow[0].X;
                                arrow[1].Y = posY - myFieldBorderSize - distance * myFieldHeight;
                                arrow[0].Y = arrow[1].Y - arrowScale1 * myFieldHeight;
                                arrow[2].Y = arrow[1].Y + arrowScale1 * myFieldHeight;
                                g.FillPolygon(arrowBrush, arrow);
                                g.DrawLine(arrowPen, arrow[0].X + halfLine, posY, arrow[0].X + halfLine, arrow[1].Y);
                                break;

                            // Clue left of the first letter: the triangle sits on the clue's right
                            // edge at mid-height, pointing right.
                            case CrosswordArrowType.HorizontalRight:
                                arrow[0].X = posX + myFieldBorderSize + myFieldWidth;
                                arrow[1].X = arrow[0].X + arrowScale2 * myFieldWidth;
                                arrow[2].X = arrow[0].X;
                                arrow[1].Y = posY + myFieldBorderSize + 0.5f * myFieldHeight;
                                arrow[0].Y = arrow[1].Y - arrowScale1 * myFieldHeight;
                                arrow[2].Y = arrow[1].Y + arrowScale1 * myFieldHeight;
                                g.FillPolygon(arrowBrush, arrow);
                                break;

                            // Clue above the first letter: the triangle sits in the cell below,
                            // pointing right, with a stem coming down from that cell's top.
                            case CrosswordArrowType.HorizontalDown:
                                arrow[0].X = posX + myFieldBorderSize + arrowScale1 * myFieldWidth;
                                arrow[1].X = arrow[0].X + arrowScale2 * myFieldWidth;
                                arrow[2].X = arrow[0].X;
                                arrow[1].Y = posY + 2f * myFieldBorderSize + myFieldHeight + distance * myFieldHeight;
                                arrow[0].Y = arrow[1].Y - arrowScale1 * myFieldHeight;
                                arrow[2].Y = arrow[1].Y + arrowScale1 * myFieldHeight;
                                g.FillPolygon(arrowBrush, arrow);
                                g.DrawLine(arrowPen, arrow[0].X + halfLine, posY + 2f * myFieldBorderSize + myFieldHeight, arrow[0].X + halfLine, arrow[1].Y);
                                break;

                            // Clue right of a vertical word's first letter: the triangle sits in
                            // the cell to the left, pointing down, with a stem running left from
                            // the clue cell's edge.
                            case CrosswordArrowType.VerticalLeft:
                                arrow[1].X = posX - myFieldBorderSize - distance * myFieldWidth;
                                arrow[0].X = arrow[1].X - arrowScale1 * myFieldWidth;
                                arrow[2].X = arrow[1].X + arrowScale1 * myFieldWidth;
                                arrow[0].Y = posY + myFieldBorderSize + arrowScale1 * myFieldHeight;
                                arrow[1].Y = arrow[0].Y + arrowScale2 * myFieldHeight;
                                arrow[2].Y = arrow[0].Y;
                                g.FillPolygon(arrowBrush, arrow);
                                g.DrawLine(arrowPen, arrow[1].X, arrow[0].Y + halfLine, posX, arrow[0].Y + halfLine);
                                break;

                            // Clue above a vertical word: the triangle is centered on the clue's
                            // bottom edge, pointing down.
                            case CrosswordArrowType.VerticalDown:
                                arrow[1].X = posX + myFieldBorderSize + 0.5f * myFieldWidth;
                                arrow[0].X = arrow[1].X - arrowScale1 * myFieldWidth;
                                arrow[2].X = arrow[1].X + arrowScale1 * myFieldWidth;
                                arrow[0].Y = posY + myFieldBorderSize + myFieldHeight;
                                arrow[1].Y = arrow[0].Y + arrowScale2 * myFieldHeight;
                                arrow[2].Y = arrow[0].Y;
                                g.FillPolygon(arrowBrush, arrow);
                                break;

                            // Clue left of a vertical word's first letter: the triangle sits in
                            // the cell to the right, pointing down, with a stem from that cell's
                            // left edge.
                            case CrosswordArrowType.VerticalRight:
                                arrow[1].X = posX + 2f * myFieldBorderSize + myFieldWidth + distance * myFieldWidth;
                                arrow[0].X = arrow[1].X - arrowScale1 * myFieldWidth;
                                arrow[2].X = arrow[1].X + arrowScale1 * myFieldWidth;
                                arrow[0].Y = posY + myFieldBorderSize + arrowScale1 * myFieldHeight;
                                arrow[1].Y = arrow[0].Y + arrowScale2 * myFieldHeight;
                                arrow[2].Y = arrow[0].Y;
                                g.FillPolygon(arrowBrush, arrow);
                                g.DrawLine(arrowPen, posX + 2f * myFieldBorderSize + myFieldWidth, arrow[0].Y + halfLine, arrow[1].X, arrow[0].Y + halfLine);
                                break;
                        }
                    }
                    posX += myFieldBorderSize + myFieldWidth;
                }
                posY += myFieldBorderSize + myFieldHeight;
            }
        }

        /// <summary>
        /// Writes letters into letter cells and either a number or the clue text into clue cells,
        /// centered. Fonts are rebuilt at Size × Dpi / 96 and rounded. A 12-unit font at 300 DPI
        /// gives 37.5, which Math.Round takes to the even 38. The fonts and brushes are disposed at
        /// the end.
        /// </summary>
        private void DrawFieldText(Graphics g, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            RectangleF fieldRect = new RectangleF(0f, 0f, myFieldWidth, myFieldHeight);
            g.SmoothingMode = SmoothingMode.None;
            float posX, posY;

            StringFormat charFormat = new StringFormat();
            charFormat.Alignment = StringAlignment.Center;
            charFormat.LineAlignment = StringAlignment.Center;
            StringFormat questionFormat = new StringFormat();
            questionFormat.Alignment = StringAlignment.Center;
            questionFormat.LineAlignment = StringAlignment.Center;

            Brush charBrush = new SolidBrush(CharFieldFontColor);
            Brush numBrush = new SolidBrush(NumFieldFontColor);

            float charFontSize = (float)Math.Round(CharFieldFont.Size / 96f * Dpi);
            float numFontSize = (float)Math.Round(NumFieldFont.Size / 96f * Dpi);
            float numTextFontSize = (float)Math.Round(NumFieldTextFont.Size / 96f * Dpi);
            Font charFont = new Font(CharFieldFont.FontFamily, charFontSize, CharFieldFont.Style, CharFieldFont.Unit, CharFieldFont.GdiCharSet);
            Font numFont = new Font(NumFieldFont.FontFamily, numFontSize, NumFieldFont.Style, NumFieldFont.Unit, NumFieldFont.GdiCharSet);
            Font numTextFont = new Font(NumFieldTextFont.FontFamily, numTextFontSize, NumFieldTextFont.Style, NumFieldTextFont.Unit, NumFieldTextFont.GdiCharSet);

            posY = myBorderSize;
            for (int y = 1; y < Height + 2 - 1; y++)
            {
                posX = myBorderSize;
                for (int x = 1; x < Width + 2 - 1; x++)
                {
                    fieldRect.X = posX + myFieldBorderSize;
                    fieldRect.Y = posY + myFieldBorderSize;

                    if ((field[x, y].type & ((byte)CrosswordFieldTypes.WordHorizontal | (byte)CrosswordFieldTypes.WordVertical)) != 0)
                    {
                        // A letter shows in the solution view, or in any view when it is listed in
                        // VisibleChars.
                        if (ShowLetters || IsVisibleCharacter(field[x, y].character))
                        {
                            string text = field[x, y].character.ToString();
                            if (ConvertToUppercase)
                                text = field[x, y].character.ToString().ToUpper();
                            // Applied after the uppercase step, so with both options on the letter
                            // ends up lowercase.
                            if (ConvertToLowercase)
                                text = field[x, y].character.ToString().ToLower();
                            g.DrawString(text, charFont, charBrush, fieldRect, charFormat);
                        }
                    }

                    if ((field[x, y].type & (byte)CrosswordFieldTypes.ArrowPlace) != 0)
                    {
                        // With ShowNumbers on, shows the number from SortFieldNumbers. Otherwise
                        // shows the clue text at the cell's word index, which DrawString wraps
                        // inside the cell.
                        if (ShowNumbers)
                            g.DrawString(field[x, y].wordNumber.ToString(), numFont, numBrush, fieldRect, charFormat);
                        else
                            g.DrawString(questions[field[x, y].index], numTextFont, numBrush, fieldRect, questionFormat);
                    }

                    posX += myFieldBorderSize + myFieldWidth;
                }
                posY += myFieldBorderSize + myFieldHeight;
            }
            charFont.Dispose();
            numFont.Dispose();
            numTextFont.Dispose();
            charBrush.Dispose();
            numBrush.Dispose();
        }

        /// <summary>
        /// Marks each numbered letter cell by stamping a prebuilt circle image and writing the
        /// solution number in the cell's lower-right corner.
        /// </summary>
        private void DrawFieldSolutionNumbers(Graphics g, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            float marginX = myFieldWidth * 0.05f;
            float marginY = myFieldHeight * 0.05f;
            // Circle line of 1.2 px at 96 DPI, rounded: 1 px at 96 DPI and 4 px at 300 DPI (3.75).
            float penWidth = (float)Math.Round(1.2f / 96f * Dpi);
            // The circle is inset 5 % on each side and shifted up-left by half the pen width. With
            // 32 px cells that is a 1.6 px margin and a 28.8 px circle.
            RectangleF rect = new RectangleF(marginX - penWidth * 0.5f, marginY - penWidth * 0.5f, myFieldWidth - marginX * 2f, myFieldHeight - marginY * 2f);

            // prepare the circle image, which leaves room for the number in the lower right corner
            Bitmap circleBmp = new Bitmap(myFieldWidth, myFieldHeight, PixelFormat.Format32bppArgb);
            circleBmp.MakeTransparent();
            Pen circlePen = new Pen(SolutionCircleColor, penWidth);
            Graphics circleGraphics = Graphics.FromImage(circleBmp);
            circleGraphics.SmoothingMode = SmoothingMode.HighQuality;
            circleGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // Excludes a box running from 62 % of the cell past its edge, which cuts the circle's
            // lower-right arc and leaves room for the number. With 32 px cells the box starts at
            // round(19.84) = 20.
            Region clipRegion = new Region(new Rectangle((int)Math.Round(myFieldWidth * 0.62f), (int)Math.Round(myFieldHeight * 0.62f), myFieldWidth / 2, myFieldHeight / 2));
            circleGraphics.SetClip(clipRegion, CombineMode.Exclude);
            circleGraphics.DrawEllipse(circlePen, rect);
            circleGraphics.Dispose();

            g.SmoothingMode = SmoothingMode.HighQuality;
            float posX, posY;
            StringFormat numberFormat = new StringFormat();
            numberFormat.Alignment = StringAlignment.Far;
            numberFormat.LineAlignment = StringAlignment.Far;
            Brush numberBrush = new SolidBrush(SolutionNumberColor);
            posY = myBorderSize;
            // The same rect is reused for the number, now ending one margin short of the cell's
            // right and bottom edges, so far-aligned text sits in the gap.
            rect.Width = myFieldWidth - marginX;
            rect.Height = myFieldHeight - marginY;

            float numberFontSize = (float)Math.Round(SolutionNumberFont.Size / 96f * Dpi);
            Font numberFont = new Font(SolutionNumberFont.FontFamily, numberFontSize, SolutionNumberFont.Style, SolutionNumberFont.Unit, SolutionNumberFont.GdiCharSet);

            for (int y = 1; y < Height + 2 - 1; y++)
            {
                posX = myBorderSize;
                for (int x = 1; x < Width + 2 - 1; x++)
                {
                    rect.X = posX + myFieldBorderSize;
                    rect.Y = posY + myFieldBorderSize;

                    if ((field[x, y].type & ((byte)CrosswordFieldTypes.WordHorizontal | (byte)CrosswordFieldTypes.WordVertical)) != 0 &&
                        field[x, y].solutionNumber != -1)
                    {
                        g.DrawImage(circleBmp, rect.X, rect.Y);
                        g.DrawString(field[x, y].solutionNumber.ToString(), numberFont, numberBrush, rect, numberFormat);
                    }

                    posX += myFieldBorderSize + myFieldWidth;
                }
                posY += myFieldBorderSize + myFieldHeight;
            }
        }

        /// <summary>
        /// Converts each box's grid cells to pixels and draws its fill, image and border. The left
        /// edge, myBorderSize + X × border + (X − 1) × cell width, is where cell X's fill starts.
        /// The width covers the box's cells plus the borders between them, so X 2 and width 3 with
        /// 5, 1 and 32 give left 39 and width 98.
        /// </summary>
        private void DrawFieldImageBoxes(Graphics g, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            RectangleF boxRect = new RectangleF(0f, 0f, myFieldWidth, myFieldHeight);
            RectangleF borderRect;
            float halfBorder = myFieldBorderSize * 0.5f;
            g.SmoothingMode = SmoothingMode.None;
            Pen borderPen = new Pen(FieldBorderColor, myFieldBorderSize);

            foreach (ImageBox ib in ImageBoxList)
            {
                boxRect.X = myBorderSize + ib.Rect.X * myFieldBorderSize + (ib.Rect.X - 1) * myFieldWidth;
                boxRect.Y = myBorderSize + ib.Rect.Y * myFieldBorderSize + (ib.Rect.Y - 1) * myFieldHeight;
                boxRect.Width = ib.Rect.Width * myFieldWidth + (ib.Rect.Width - 1) * myFieldBorderSize;
                boxRect.Height = ib.Rect.Height * myFieldHeight + (ib.Rect.Height - 1) * myFieldBorderSize;
                // A separate copy of the box area for the border step.
                borderRect = new RectangleF(boxRect.X, boxRect.Y, boxRect.Width, boxRect.Height);

                if (ib.FillWithBackground)
                {
                    Brush backgroundBrush = new SolidBrush(ib.BackgroundColor);
                    g.FillRectangle(backgroundBrush, boxRect);
                }

                if (ib.ImageData != null)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // Grown by half a border on each side, so the image also covers the grid lines
                    // around the box.
                    RectangleF dstRect = new RectangleF(boxRect.X - halfBorder, boxRect.Y - halfBorder, boxRect.Width + myFieldBorderSize, boxRect.Height + myFieldBorderSize);
                    RectangleF srcRect = new RectangleF(0f, 0f, ib.ImageData.Width, ib.ImageData.Height);
                    try
                    {
                        // Maps PictureBoxSizeMode values onto the Scale helpers; Normal draws at
                        // the image's own size clipped to the box. Drawing errors are swallowed,
                        // and the box is then left without its image.
                        switch (ib.ImageSizeMode)
                        {
                            case PictureBoxSizeMode.Normal:
                                g.DrawImageUnscaledAndClipped(ib.ImageData, new Rectangle((int)boxRect.X, (int)boxRect.Y, (int)boxRect.Width, (int)boxRect.Height));
                                break;
                            case PictureBoxSizeMode.StretchImage:
                                g.DrawImage(ib.ImageData, dstRect);
                                break;
                            case PictureBoxSizeMode.AutoSize:
                                ScaleAutoRect(ref dstRect, ref srcRect);
                                g.DrawImage(ib.ImageData, dstRect, srcRect, GraphicsUnit.Pixel);
                                break;
                            case PictureBoxSizeMode.CenterImage:
                                ScaleCenterRect(ref dstRect, ref srcRect);
                                g.DrawImage(ib.ImageData, dstRect, srcRect, GraphicsUnit.Pixel);
                                break;
                            case PictureBoxSizeMode.Zoom:
                                ScaleZoomRect(ref dstRect, ref srcRect);
                                g.DrawImage(ib.ImageData, dstRect, srcRect, GraphicsUnit.Pixel);
                                break;
                        }
                    }
                    catch
                    {
                    }
                }

                if (ib.DrawBorder)
                {
                    borderPen.Color = ib.BorderColor;
                    // Uses the same half-border offset as the cells, so the box outline lines up
                    // with neighboring cell lines.
                    g.DrawRectangle(borderPen, borderRect.X - halfBorder, borderRect.Y - halfBorder, borderRect.Width + myFieldBorderSize, borderRect.Height + myFieldBorderSize);
                }
            }
        }

        /// <summary>
        /// Draws the outer frame as four lines, each inset by half the pen width, so the whole
        /// stroke lands inside the bitmap.
        /// </summary>
        private void DrawFieldBorder(Graphics g, int myPixelWidth, int myPixelHeight, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            Pen borderPen = new Pen(BorderColor, myBorderSize);
            g.SmoothingMode = SmoothingMode.None;
            float halfBorder = myBorderSize * 0.5f;
            g.DrawLine(borderPen, 0f, halfBorder, myPixelWidth, halfBorder);
            g.DrawLine(borderPen, 0f, myPixelHeight - halfBorder, myPixelWidth, myPixelHeight - halfBorder);
            g.DrawLine(borderPen, halfBorder, 0f, halfBorder, myPixelHeight);
            g.DrawLine(borderPen, myPixelWidth - halfBorder, 0f, myPixelWidth - halfBorder, myPixelHeight);
        }

        /// <summary>
        /// Paint order matters. Background comes first, then image boxes, then the shadow, then
        /// cell fills that hide the shadow under the cells. Solution circles follow, then arrows,
        /// which must come after the fills because they reach into neighboring cells. Text and the
        /// outer frame come last.
        /// </summary>
        private void DrawField(Graphics g, int myPixelWidth, int myPixelHeight, int myFieldWidth, int myFieldHeight, int myBorderSize, float myFieldBorderSize)
        {
            // The gradient runs diagonally from BgColor1 at the top-left corner to BgColor2 at the
            // bottom-right.
            LinearGradientBrush backgroundBrush = new LinearGradientBrush(new Point(0, 0), new Point(myPixelWidth, myPixelHeight), BgColor1, BgColor2);
            backgroundBrush.GammaCorrection = true;
            g.SmoothingMode = SmoothingMode.Default;
            g.FillRectangle(backgroundBrush, 0, 0, myPixelWidth, myPixelHeight);

            DrawFieldImageBoxes(g, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);

            if (ShadowEnabled)
                DrawShadow(g, myPixelWidth, myPixelHeight, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);

            DrawFieldBackground(g, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);
            DrawFieldSolutionNumbers(g, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);
            DrawFieldSmallArrows(g, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);
            DrawFieldText(g, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);

            if (BorderSize > 0f)
                DrawFieldBorder(g, myPixelWidth, myPixelHeight, myFieldWidth, myFieldHeight, myBorderSize, myFieldBorderSize);

            // DrawEvaluation is called only when words holds 10 or more entries.
            if (words != null && words.Length >= 10)
                DrawEvaluation(g, myPixelWidth, myPixelHeight);
        }

        /// <summary>
        /// Converts the 96-DPI sizes to pixels and renders into a new bitmap, which is stored in
        /// bmp and returned. The width is two outer borders, Width + 1 grid lines and Width cells.
        /// The defaults give 10 + 17 + 512 = 539 px at 96 DPI, and 32 + 51 + 1600 = 1683 px at 300
        /// DPI.
        /// </summary>
        public override Bitmap Draw()
        {
            int borderSize = (int)Math.Round(BorderSize / 96f * Dpi);
            int fieldWidth = (int)Math.Round(FieldSize.Width / 96f * Dpi);
            int fieldHeight = (int)Math.Round(FieldSize.Height / 96f * Dpi);
            float fieldBorderSize = (float)Math.Round(FieldBorderSize / 96f * Dpi);
            int pixelWidth = borderSize * 2 + (int)Math.Round(fieldBorderSize) * (Width + 1) + fieldWidth * Width;
            int pixelHeight = borderSize * 2 + (int)Math.Round(fieldBorderSize) * (Height + 1) + fieldHeight * Height;

            bmp = new Bitmap(pixelWidth, pixelHeight);
            Graphics g = Graphics.FromImage(bmp);
            DrawField(g, pixelWidth, pixelHeight, fieldWidth, fieldHeight, borderSize, fieldBorderSize);
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Builds a strip of numbered boxes, one slot per character of solutionText, optionally
        /// preceded by the localized title. Numbering skips whitespace and visible characters, as
        /// UpdateSolutionText does, so box n belongs to the cell carrying solution number n. The
        /// result also replaces bmp.
        /// </summary>
        private Bitmap DrawExtraInfo(string solutionText, bool showTitle)
        {
            string title = strings.SolutionTextTitle;

            // sizes in pixels at 96 DPI
            float titleSpacing = 10f;
            float marginTop = 10f;
            float marginLeft = 10f;
            float marginBottom = 10f;
            float marginRight = 10f;
            float boxSpacing = 2f;
            float boxBorderWidth = 2f;
            float boxWidth = 26f;
            float boxHeight = 48f;

            Color backgroundColor = Color.White;
            Color boxBorderColor = Color.Black;
            Color titleColor = Color.Blue;
            Color numberColor = Color.Blue;
            Font numberFont = new Font("Arial", 8f, FontStyle.Regular);
            Font titleFont = new Font("Arial", 12f, FontStyle.Bold);

            float scaledTitleSpacing = titleSpacing / 96f * Dpi;
            float scaledMarginTop = marginTop / 96f * Dpi;
            float scaledMarginLeft = marginLeft / 96f * Dpi;
            float scaledMarginBottom = marginBottom / 96f * Dpi;
            float scaledMarginRight = marginRight / 96f * Dpi;
            float scaledBoxSpacing = boxSpacing / 96f * Dpi;
            float scaledBoxBorderWidth = boxBorderWidth / 96f * Dpi;
            float scaledBoxWidth = boxWidth / 96f * Dpi;
            float scaledBoxHeight = boxHeight / 96f * Dpi;
            // Offset that places each number just inside its box border.
            float numberOffset = scaledBoxBorderWidth * 0.52f;
            float bmpWidth, bmpHeight;

            float numberFontSize = (float)Math.Round(numberFont.Size / 96f * Dpi);
            Font scaledNumberFont = new Font(numberFont.FontFamily, numberFontSize, numberFont.Style, numberFont.Unit, numberFont.GdiCharSet);
            float titleFontSize = (float)Math.Round(titleFont.Size / 96f * Dpi);
            Font scaledTitleFont = new Font(titleFont.FontFamily, titleFontSize, titleFont.Style, titleFont.Unit, titleFont.GdiCharSet);

            Pen boxPen = new Pen(boxBorderColor, scaledBoxBorderWidth);
            Brush titleBrush = new SolidBrush(titleColor);
            Brush numberBrush = new SolidBrush(numberColor);
            int number = 1;
            RectangleF box = new RectangleF();

            // measure the title
            bmp = new Bitmap(1, 1);
            // A 1 × 1 scratch bitmap supplies a Graphics for MeasureString before the real size is
            // known; both are disposed before the output bitmap is made.
            Graphics g = Graphics.FromImage(bmp);
            SizeF titleSize = g.MeasureString(title, scaledTitleFont);

            if (showTitle)
            {
                box.X = scaledMarginLeft + titleSize.Width + scaledTitleSpacing;
            }
            else
            {
                titleSize.Width = 0f;
                titleSize.Height = 0f;
                box.X = scaledMarginLeft;
            }
            box.Y = scaledMarginTop;
            box.Width = scaledBoxWidth;
            box.Height = scaledBoxHeight;

            // For "ABC" at 96 DPI without the title: 10 + 0 + 10 + 3 × 28 + 2 × 2 + 10 = 118 px
            // wide, and 10 + 48 + 2 + 10 = 70 px high. The bitmap adds one pixel to each and
            // rounds, giving 119 × 71.
            bmpWidth = scaledMarginLeft + titleSize.Width + scaledTitleSpacing +
                       solutionText.Length * (scaledBoxWidth + scaledBoxBorderWidth) +
                       (solutionText.Length - 1) * scaledBoxSpacing + scaledMarginRight;
            bmpHeight = scaledMarginTop + scaledBoxHeight + scaledBoxBorderWidth + scaledMarginBottom;

            g.Dispose();
            bmp.Dispose();
            bmp = new Bitmap((int)Math.Round(bmpWidth + 1f), (int)Math.Round(bmpHeight + 1f));
            g = Graphics.FromImage(bmp);
            g.Clear(backgroundColor);

            // The title position is fixed in pixels and is not scaled by Dpi.
            if (showTitle)
                g.DrawString(title, scaledTitleFont, titleBrush, 3f, 10f);

            for (int i = 0; i < solutionText.Length; i++)
            {
                if (!IsVisibleCharacterOrWhitespace(solutionText[i]))
                {
                    g.DrawRectangle(boxPen, box.X, box.Y, box.Width, box.Height);
                    g.DrawString(number.ToString(), scaledNumberFont, numberBrush, box.X + numberOffset, box.Y + numberOffset);
                    number++;
                }
                // Whitespace and visible characters leave an empty slot and take no number,
                // matching the solution numbering.
                box.X += box.Width + scaledBoxSpacing + scaledBoxBorderWidth;
            }

            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Writes one line per clue number, "n; word; question", at position n − 1, so the file
        /// follows the grid's numbering rather than the input order. Word 7 numbered 3 becomes the
        /// third line. Words marked Unused are left out. So are pending words, which still carry
        /// the default 0 and fail the range test.
        /// </summary>
        private void SaveUsedWordsToFile(string fileName)
        {
            string[] lines = new string[NumberOfWords];
            int count = (wordsType != null) ? wordsType.Length : 0;
            for (int i = 0; i < count; i++)
            {
                if (wordsType[i] != CrosswordWordType.Unused && wordsNumber[i] - 1 >= 0 && wordsNumber[i] - 1 < lines.Length)
                    lines[wordsNumber[i] - 1] = wordsNumber[i].ToString() + "; " + words[i] + "; " + questions[i];
            }

            try
            {
                // Writes with Encoding.Default. A write error shows a message box instead of
                // propagating.
                File.WriteAllLines(fileName, lines, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Each non-empty file name that passes SaveCheck gets its file: the puzzle without
        /// letters, the solution with letters, the titled strip, and a CSV of used words. The CSV
        /// is named after the extra file with a .csv extension. Dpi and ShowLetters are restored
        /// after the try, so a failure still leaves them as they were.
        /// </summary>
        public override void SavePuzzle(string puzzleFileName, string solutionFileName, string extraFileName, float dpi)
        {
            float oldDpi = Dpi;
            bool oldShowLetters = ShowLetters;
            Dpi = dpi;
            try
            {
                if (!string.IsNullOrEmpty(puzzleFileName) && SaveCheck(puzzleFileName))
                {
                    ShowLetters = false;
                    Bitmap puzzleBmp = Draw();
                    SaveExportBitmap(puzzleBmp, dpi, puzzleFileName);
                    puzzleBmp.Dispose();
                }

                if (!string.IsNullOrEmpty(solutionFileName) && SaveCheck(solutionFileName))
                {
                    ShowLetters = true;
                    Bitmap solutionBmp = Draw();
                    SaveExportBitmap(solutionBmp, dpi, solutionFileName);
                    solutionBmp.Dispose();
                }

                if (!string.IsNullOrEmpty(extraFileName) && SaveCheck(extraFileName))
                {
                    Bitmap extraBmp = DrawExtraInfo(SolutionText, true);
                    SaveExportBitmap(extraBmp, dpi, extraFileName);
                    extraBmp.Dispose();
                }

                // Path.ChangeExtension returns null for a null name, and the following check then
                // skips the CSV.
                extraFileName = Path.ChangeExtension(extraFileName, ".csv");
                if (!string.IsNullOrEmpty(extraFileName) && SaveCheck(extraFileName))
                    SaveUsedWordsToFile(extraFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            ShowLetters = oldShowLetters;
            Dpi = oldDpi;
        }

        /// <summary>
        /// Draws the puzzle, the solution and the untitled strip at dpi and tags each with that
        /// resolution. It then passes them to a new RtfWrapper, together with clues and words
        /// ordered by clue number.
        /// </summary>
        public override void SavePuzzleRtf(string fileName, float dpi)
        {
            float oldDpi = Dpi;
            bool oldShowLetters = ShowLetters;
            Dpi = dpi;
            try
            {
                if (!string.IsNullOrEmpty(fileName) && SaveCheck(fileName))
                {
                    ShowLetters = false;
                    Bitmap puzzleBmp = Draw();
                    puzzleBmp.SetResolution(dpi, dpi);
                    ShowLetters = true;
                    Bitmap solutionBmp = Draw();
                    solutionBmp.SetResolution(dpi, dpi);
                    Bitmap extraBmp = DrawExtraInfo(SolutionText, false);
                    extraBmp.SetResolution(dpi, dpi);

                    // Slot n − 1 holds clue number n. Words marked Unused and pending words, whose
                    // number is still 0, are left out.
                    string[] usedQuestions = new string[NumberOfWords];
                    string[] usedWords = new string[NumberOfWords];
                    int count = (wordsType != null) ? wordsType.Length : 0;
                    for (int i = 0; i < count; i++)
                    {
                        if (wordsType[i] != CrosswordWordType.Unused && wordsNumber[i] - 1 >= 0 && wordsNumber[i] - 1 < usedQuestions.Length)
                        {
                            usedQuestions[wordsNumber[i] - 1] = questions[i];
                            usedWords[wordsNumber[i] - 1] = words[i];
                        }
                    }

                    new RtfWrapper(fileName, puzzleBmp, solutionBmp, extraBmp, usedQuestions.Length, Width, Height, usedQuestions, usedWords, SolutionText, IsUnitTest);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            ShowLetters = oldShowLetters;
            Dpi = oldDpi;
        }

        /// <summary>
        /// Same steps as SavePuzzleRtf, but the images and the clue-ordered lists go to a new
        /// DocxWrapper.
        /// </summary>
        public override void SavePuzzleDocx(string fileName, float dpi)
        {
            float oldDpi = Dpi;
            bool oldShowLetters = ShowLetters;
            Dpi = dpi;
            try
            {
                if (!string.IsNullOrEmpty(fileName) && SaveCheck(fileName))
                {
                    ShowLetters = false;
                    Bitmap puzzleBmp = Draw();
                    puzzleBmp.SetResolution(dpi, dpi);
                    ShowLetters = true;
                    Bitmap solutionBmp = Draw();
                    solutionBmp.SetResolution(dpi, dpi);
                    Bitmap extraBmp = DrawExtraInfo(SolutionText, false);
                    extraBmp.SetResolution(dpi, dpi);

                    string[] usedQuestions = new string[NumberOfWords];
                    string[] usedWords = new string[NumberOfWords];
                    int count = (wordsType != null) ? wordsType.Length : 0;
                    for (int i = 0; i < count; i++)
                    {
                        if (wordsType[i] != CrosswordWordType.Unused && wordsNumber[i] - 1 >= 0 && wordsNumber[i] - 1 < usedQuestions.Length)
                        {
                            usedQuestions[wordsNumber[i] - 1] = questions[i];
                            usedWords[wordsNumber[i] - 1] = words[i];
                        }
                    }

                    new DocxWrapper(fileName, puzzleBmp, solutionBmp, extraBmp, usedQuestions.Length, Width, Height, usedQuestions, usedWords, SolutionText, IsUnitTest);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "I/O Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            ShowLetters = oldShowLetters;
            Dpi = oldDpi;
        }

        /// <summary>
        /// Page 1 prints the puzzle, page 2 the solution and page 3 the solution-letter strip, each
        /// placed by BmpRectToPageRect within marginBounds. Any other page number prints nothing.
        /// The return value is true only for page 1. Dpi and ShowLetters are restored afterwards.
        /// </summary>
        public override bool PrintPage(Graphics g, int pageNo, Rectangle marginBounds, bool stretchToFit, bool center, float dpi)
        {
            float oldDpi = Dpi;
            bool oldShowLetters = ShowLetters;
            Dpi = dpi;
            try
            {
                Bitmap pageBmp;
                RectangleF pageRect;
                switch (pageNo)
                {
                    case 1:
                        ShowLetters = false;
                        pageBmp = Draw();
                        pageBmp.SetResolution(dpi, dpi);
                        pageRect = BmpRectToPageRect(marginBounds, pageBmp);
                        g.DrawImage(pageBmp, pageRect);
                        break;
                    case 2:
                        ShowLetters = true;
                        pageBmp = Draw();
                        pageBmp.SetResolution(dpi, dpi);
                        pageRect = BmpRectToPageRect(marginBounds, pageBmp);
                        g.DrawImage(pageBmp, pageRect);
                        break;
                    case 3:
                        pageBmp = DrawExtraInfo(SolutionText, false);
                        pageBmp.SetResolution(dpi, dpi);
                        pageRect = BmpRectToPageRect(marginBounds, pageBmp);
                        g.DrawImage(pageBmp, pageRect);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Print Error:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            ShowLetters = oldShowLetters;
            Dpi = oldDpi;
            return pageNo < 2;
        }
        #endregion

        /// <summary>
        /// Best spot for one word: its start cell, its crossing count (-1 for none), its position
        /// in the pending list and its direction. Being a struct, it is copied when Generate
        /// assigns it.
        /// </summary>
        private struct WordResult
        {
            public int x;
            public int y;
            public int numSharedFields;
            public int listIndex;
            public bool horizontal;
        }
    }
}

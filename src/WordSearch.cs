/*
 * Builds a word-search grid, places words in it and renders the result as a bitmap, an export file
 * or a print page. Generate resets the grid with Init and passes each word to InsertWord, which
 * tries the allowed orientations in shuffled order and may reverse the word first. Generate then
 * fills every remaining empty cell with a random character from charPool. Each placed word marks
 * its cells as Word and records its span in wordPos, which DrawField uses to draw highlight
 * outlines. Sizes are given at 96 DPI and scaled by Dpi. The save methods switch Dpi and
 * HighlightWords for a while and then restore them; PrintPage switches only HighlightWords.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace puzzle_generator {
	[Serializable]
	public class WordSearch : PuzzleBase {

		[Serializable]
		protected enum FieldStatus { None, Word, Random, Image, Empty };
		[Serializable]
		protected struct FieldType {
			public char character;
			public FieldStatus status;
		};
		[Serializable]
		protected enum WordOrientation { Horizontal, Vertical, Diagonal };

		[System.ComponentModel.Browsable(false)]
		public int Width { get; set; }
		[System.ComponentModel.Browsable(false)]
		public int Height { get; set; }

		public string[] words;
		public string charPool;
		/// <summary>
		/// field is indexed [x, y], column first, with size Width by Height. wordPos holds one
		/// Rectangle per placed word in cell units. Its width or height is the word length minus
		/// one, so Right or Bottom is the index of the word's last cell.
		/// </summary>
		FieldType[,] field;
		List<Rectangle> wordPos;
		public bool reverseAllowed, horizontalAllowed, verticalAllowed, diagonalAllowed;

		/// <summary>
		/// The constructor sets both arrays to null, and each Generate call replaces them. Words
		/// keep their original spelling and input order, even when a word was placed reversed.
		/// </summary>
		public string[] UsedWords;
		public string[] UnusedWords;

		[LocalizedCategory("PropWSPOptions"), System.ComponentModel.Browsable(false)]
		public float Dpi { get; set; }

		[LocalizedCategory("PropWSPOptions"),
		LocalizedDescription("PropWSPUppercaseDesc"),
		LocalizedDisplayName("PropWSPUppercase"),
		System.ComponentModel.Browsable(false)
		]
		public bool ConvertToUppercase { get; set; }

		[LocalizedCategory("PropWSPOptions"),
		LocalizedDescription("PropWSPLowercaseDesc"),
		LocalizedDisplayName("PropWSPLowercase"),
		System.ComponentModel.Browsable(false)
		]
		public bool ConvertToLowercase { get; set; }
		
		[LocalizedCategory("PropWSPOptions"),
		LocalizedDescription("PropWSPHighlightWordsDesc"),
		LocalizedDisplayName("PropWSPHighlightWords"),
		System.ComponentModel.Browsable(false)
		]
		public bool HighlightWords { get; set; }

		[LocalizedCategory("PropWSPGrid"),
		LocalizedDescription("PropWSPGridSizeDesc"),
		LocalizedDisplayName("PropWSPGridSize"),
		System.ComponentModel.DefaultValue(2), System.ComponentModel.Browsable(true)
		]
		public int GridSize { get; set; }

		[LocalizedCategory("PropWSPGrid"),
		LocalizedDescription("PropWSPGridColorDesc"),
		LocalizedDisplayName("PropWSPGridColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "LightGray"), System.ComponentModel.Browsable(true)
		]
		public Color GridColor { get; set; }

		[LocalizedCategory("PropWSPBorder"),
		LocalizedDescription("PropWSPBorderSizeDesc"),
		LocalizedDisplayName("PropWSPBorderSize"),
		System.ComponentModel.DefaultValue(5)
		]
		public int BorderSize { get; set; }

		[LocalizedCategory("PropWSPBorder"),
		LocalizedDescription("PropWSPBorderColorDesc"),
		LocalizedDisplayName("PropWSPBorderColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "DarkGray"), System.ComponentModel.Browsable(true)
		]
		public Color BorderColor { get; set; }

		[LocalizedCategory("PropWSPBox"),
		LocalizedDescription("PropWSPBoxSizeDesc"),
		LocalizedDisplayName("PropWSPBoxSize"),
		System.ComponentModel.DefaultValue(typeof(Size), "24, 24")
		]
		public Size BoxSize { get; set; }

		[LocalizedCategory("PropWSPBox"),
		LocalizedDescription("PropWSPBoxColo1Desc"),
		LocalizedDisplayName("PropWSPBoxColor1"),
		System.ComponentModel.DefaultValue(typeof(Color), "White"), System.ComponentModel.Browsable(true)
		]
		public Color BoxColor1 { get; set; }

		[LocalizedCategory("PropWSPBox"),
		LocalizedDescription("PropWSPBoxColor2Desc"),
		LocalizedDisplayName("PropWSPBoxColor2"),
		System.ComponentModel.DefaultValue(typeof(Color), "Gainsboro"), System.ComponentModel.Browsable(true)
		]
		public Color BoxColor2 { get; set; }

		[LocalizedCategory("PropWSPBox"),
		LocalizedDescription("PropWSPTextFontDesc"),
		LocalizedDisplayName("PropWSPTextFont"),
		System.ComponentModel.DefaultValue(typeof(Font), "Arial, 12pt"), System.ComponentModel.Browsable(true)
		]
		public Font BoxFont { get; set; }

		[LocalizedCategory("PropWSPBox"),
		LocalizedDescription("PropWSPTextColorDesc"),
		LocalizedDisplayName("PropWSPTextColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "Black"), System.ComponentModel.Browsable(true)
		]
		public Color BoxFontColor { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPPuzzleFontDesc"),
		LocalizedDisplayName("PropWSPPuzzleFont"),
		System.ComponentModel.DefaultValue(typeof(Font), "Arial, 12pt"), System.ComponentModel.Browsable(true)
		]
		public Font PuzzleFont { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPPuzzleFontColorDesc"),
		LocalizedDisplayName("PropWSPPuzzleFontColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "Black"), System.ComponentModel.Browsable(true)
		]
		public Color PuzzleFontColor { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPPuzzleBgColorDesc"),
		LocalizedDisplayName("PropWSPPuzzleBgColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "Gold"), System.ComponentModel.Browsable(true)
		]
		public Color PuzzleBgColor { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPPuzzleBgTransparentDesc"),
		LocalizedDisplayName("PropWSPPuzzleBgTransparent"),
		System.ComponentModel.DefaultValue(true), System.ComponentModel.Browsable(true)
		]
		public bool PuzzleBgTransparent { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPHighlightBorderEnabledDesc"),
		LocalizedDisplayName("PropWSPHighlightBorderEnabled"),
		System.ComponentModel.DefaultValue(true), System.ComponentModel.Browsable(true)
		]
		public bool HighlightBorderEnabled { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPHighlightColorDesc"),
		LocalizedDisplayName("PropWSPHighlightColor"),
		System.ComponentModel.DefaultValue(typeof(Color), "200, 255, 20, 20"), System.ComponentModel.Browsable(true)
		]
		public Color HighlightColor { get; set; }

		[LocalizedCategory("PropWSPPuzzleWords"),
		LocalizedDescription("PropWSPHighlightSizeDesc"),
		LocalizedDisplayName("PropWSPHighlightSize"),
		System.ComponentModel.DefaultValue(2)
		]
		public int HighlightSize { get; set; }

		/// <summary>
		/// Reverses the string char by char, so "CAT" becomes "TAC".
		/// </summary>
		public static string ReverseString(string s) {
			char[] charArray = s.ToCharArray();
			Array.Reverse(charArray);
			return new string(charArray);
		}

		/// <summary>
		/// Replaces the words, charPool and the whole grid, and clears wordPos, so all earlier
		/// placements and highlights are discarded.
		/// </summary>
		void Init(int w, int h, string[] ws, string cp) {
			this.Width = w;
			this.Height = h;
			this.words = ws;
			this.charPool = cp;
			this.wordPos = new List<Rectangle>();

			field = new FieldType[Width, Height];
			for (int y = 0; y < Height; y++) {
				for (int x = 0; x < Width; x++) {
					field[x, y].character = ' ';
					field[x, y].status = FieldStatus.None;
				}
			}
		}

		/// <summary>
		/// Starts with an empty 16x16 grid and no words. NumPrintPages is 2, which matches the
		/// puzzle and solution pages that PrintPage draws.
		/// </summary>
		public WordSearch()	{
			Init(16, 16, null, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ-");
			UsedWords = null;
			UnusedWords = null;
			reverseAllowed = true;
			horizontalAllowed = true;
			verticalAllowed = true;
			diagonalAllowed = true;

			ConvertToUppercase = true;
			ConvertToLowercase = false;
			HighlightWords = true;

			GridSize = 2;
			GridColor = Color.LightGray;

			BorderSize = 5;
			BorderColor = Color.DarkGray;

			BoxSize = new Size(24, 24);
			BoxColor1 = Color.White;
			BoxColor2 = Color.Gainsboro;
			BoxFont = new Font("Arial", 12.0f);
			BoxFontColor = Color.Black;

			PuzzleFont = new Font("Arial", 12.0f);
			PuzzleFontColor = Color.Black;
			PuzzleBgColor = Color.Gold;
			PuzzleBgTransparent = true;

			HighlightBorderEnabled = true;
			HighlightColor = Color.FromArgb(200, 255, 20, 20);
			HighlightSize = 2;

			Dpi = 96.0f;

			NumPrintPages = 2;
		}
		
		/// <summary>
		/// Converts a size given at 96 DPI to the current Dpi. For example, a 24-pixel box at Dpi
		/// 300 gives 24 / 96 * 300 = 75.
		/// </summary>
		float ScaleDpi(float n) {
			return n / 96.0f * Dpi;
		}

		/// <summary>
		/// A cell accepts a letter when it is empty or already holds the same letter from another
		/// word, which lets crossing words share cells.
		/// </summary>
		bool FieldIsOk(FieldType field, char c) {
			return (field.status == FieldStatus.None) || (field.status == FieldStatus.Word && field.character == c);
		}
		/// <summary>
		/// All cells are checked before any is written, so a failed check leaves the grid
		/// unchanged. For example, placing "DOG" at (3, 5) writes cells 3 to 5 of row 5 and records
		/// Rectangle(3, 5, 2, 0). With Width 16, a 3-letter word at x = 14 fails at once because 14
		/// + 3 &gt; 16.
		/// </summary>
		bool CheckHorizontal(string word, int x, int y) {
			if ((x + word.Length) > Width) return false;
			for (int i = 0; i < word.Length; i++) {
				if (!FieldIsOk(field[x + i, y], word[i])) return false;
			}
			for (int i = 0; i < word.Length; i++) {
				field[x + i, y].status = FieldStatus.Word;
				field[x + i, y].character = word[i];
			}
			wordPos.Add(new Rectangle(x, y, (word.Length - 1), 0));
			return true;
		}
		bool CheckVertical(string word, int x, int y) {
			if ((y + word.Length) > Height) return false;
			for (int i = 0; i < word.Length; i++) {
				if (!FieldIsOk(field[x, y + i], word[i])) return false;
			}
			for (int i = 0; i < word.Length; i++) {
				field[x, y + i].status = FieldStatus.Word;
				field[x, y + i].character = word[i];
			}
			wordPos.Add(new Rectangle(x, y, 0, (word.Length - 1)));
			return true;
		}
		/// <summary>
		/// Starts at a random position and then visits every valid start exactly once, wrapping
		/// around columns within a row and then moving to the next row. The word is therefore
		/// rejected only when no position fits. With Width 16 and a 5-letter word, maxRight is 11,
		/// so starts 0 to 11 are tried in each of the Height rows.
		/// </summary>
		bool InsertWordHorizontal(string word) {
			if (word.Length > Width) return false;
			int maxRight = (Width - word.Length);
			int maxDown = (Height - 1);
			
			int x = random.Next(0, maxRight + 1);
			int y = random.Next(0, maxDown + 1);
			
			for (int yy = 0; yy <= maxDown; yy++) {
				int xx = x;
				for (int xCount = 0; xCount <= maxRight; xCount++) {
					if (CheckHorizontal(word, xx, y)) return true;
					xx++;
					if (xx > maxRight) xx = 0;
				}
				y++;
				if (y > maxDown) y = 0;
			}
			return false;
		}
		/// <summary>
		/// Vertical counterpart of InsertWordHorizontal with the axes swapped. Columns form the
		/// outer loop, and each column tries every start row from the random y onward, wrapping at
		/// maxDown.
		/// </summary>
		bool InsertWordVertical(string word) {
			if (word.Length > Height) return false;
			int maxRight = (Width - 1);
			int maxDown = (Height - word.Length);
			
			int x = random.Next(0, maxRight + 1);
			int y = random.Next(0, maxDown + 1);
			
			for (int xx = 0; xx <= maxRight; xx++) {
				int yy = y;
				for (int yCount = 0; yCount <= maxDown; yCount++) {
					if (CheckVertical(word, x, yy)) return true;
					yy++;
					if (yy > maxDown) yy = 0;
				}
				x++;
				if (x > maxRight) x = 0;
			}
			return false;
		}
		bool InsertWordDiagonal(string word) {
			return false;
		}

		/// <summary>
		/// Returns false at once when no orientation is allowed, because the loop over myList then
		/// never runs.
		/// </summary>
		bool InsertWord(string word) {
			bool success = false;
			
			List<WordOrientation> possibleOrientation = new List<WordOrientation>();
			if (horizontalAllowed) possibleOrientation.Add(WordOrientation.Horizontal);
			if (verticalAllowed) possibleOrientation.Add(WordOrientation.Vertical);
			if (diagonalAllowed) possibleOrientation.Add(WordOrientation.Diagonal);
			
			WordOrientation[] myList = possibleOrientation.ToArray();
			
			// Fisher-Yates shuffle: element i is swapped with a random index from 0 to i, so every
			// allowed orientation can come first.
			for (int i = 1; i < myList.Length; i++) {
				int swapPos = random.Next(i + 1);
				WordOrientation tmp = myList[i];
				myList[i] = myList[swapPos];
				myList[swapPos] = tmp;
			}
			
			// The reverse choice is made once per word, before any orientation is tried, so the
			// reversed spelling is used for every orientation attempt.
			if (reverseAllowed) {
				if (random.Next(0, 2) == 0) {
					word = ReverseString(word);
				}
			}
			
			for (int i = 0; i < myList.Length; i++) {
				switch (myList[i]) {
				case WordOrientation.Horizontal:
					success = InsertWordHorizontal(word);
					break;
				case WordOrientation.Vertical:
					success = InsertWordVertical(word);
					break;
				case WordOrientation.Diagonal:
					success = InsertWordDiagonal(word);
					break;
				}
				if (success) break;
			}
			return success;
		}

		/// <summary>
		/// Words are placed in input order, so earlier words get the first choice of free space. A
		/// word that no allowed orientation can fit goes to UnusedWords. The orientation flags are
		/// stored after Init and before any insertion, because InsertWord reads them.
		/// </summary>
		public void Generate(int w, int h, bool reverseAllowed, bool horizontalAllowed, bool verticalAllowed, bool diagonalAllowed, string[] ws, string cp) {
			Init(w, h, ws, cp);
			
			this.horizontalAllowed = horizontalAllowed;
			this.verticalAllowed = verticalAllowed;
			this.reverseAllowed = reverseAllowed;
			this.diagonalAllowed = diagonalAllowed;

			List<string> tmpWordsUsed = new List<string>();
			List<string> tmpWordsNotUsed = new List<string>();
			if (ws != null) {
				// When ws is null, both UsedWords and UnusedWords become empty arrays rather than
				// staying null.
				foreach (string word in ws) {
					if (InsertWord(word)) {
						tmpWordsUsed.Add(word);
					} else {
						tmpWordsNotUsed.Add(word);
					}
				}
			}
			UsedWords = tmpWordsUsed.ToArray();
			UnusedWords = tmpWordsNotUsed.ToArray();

			// Filler runs only after all words are placed. Filling earlier would turn empty cells
			// into Random, and FieldIsOk would then reject them for later words.
			for (int y = 0; y < Height; y++) {
				for (int x = 0; x < Width; x++) {
					if (field[x, y].status == FieldStatus.None) {
						field[x, y].character = charPool[random.Next(0, charPool.Length)];
						field[x, y].status = FieldStatus.Random;
					}
				}
			}
		}

		/// <summary>
		/// Each cell takes a box plus one grid gap. Cell x starts at border + grid + x * (box +
		/// grid). Grid lines are offset by half their width so each stroke fills its gap. With
		/// border 5, grid 2 and box 24, the first line is centered at 6 and covers 5 to 7, the
		/// first box spans 7 to 31, and the next line is centered at 32.
		/// </summary>
		void DrawField(Graphics g, int myPixelWidth, int myPixelHeight, int myBoxWidth, int myBoxHeight, int myBorderSize, int myGridSize) {
			int myHighlightSize = (int)Math.Round(ScaleDpi(HighlightSize));
			float BoxFontSize = (float)Math.Round(ScaleDpi(BoxFont.Size));
			float PuzzleFontSize = (float)Math.Round(ScaleDpi(PuzzleFont.Size));

			Font boxFont = new Font(BoxFont.FontFamily, BoxFontSize, BoxFont.Style, BoxFont.Unit, BoxFont.GdiCharSet);
			Font puzzleFont = new Font(PuzzleFont.FontFamily, PuzzleFontSize, PuzzleFont.Style, PuzzleFont.Unit, PuzzleFont.GdiCharSet);

			Pen borderPen = new Pen(BorderColor, myBorderSize);
			Pen gridPen = new Pen(GridColor, myGridSize);
			Pen highlightPen = new Pen(HighlightColor, myHighlightSize);
			SolidBrush fontBrush = new SolidBrush(BoxFontColor);
			SolidBrush puzzleBgBrush = new SolidBrush(PuzzleBgColor);
			SolidBrush puzzleFontBrush = new SolidBrush(PuzzleFontColor);
			LinearGradientBrush backgroundBrush = new LinearGradientBrush(new Point(0, 0), new Point(myPixelWidth, myPixelHeight), BoxColor1, BoxColor2);
			backgroundBrush.GammaCorrection = true;

			// The background is a diagonal gradient from BoxColor1 at the top left to BoxColor2 at
			// the bottom right, under every cell.
			g.SmoothingMode = SmoothingMode.Default;
			g.FillRectangle(backgroundBrush, 0, 0, myPixelWidth, myPixelHeight);

			float fromX;
			float fromY;
			float toX;
			float toY;

			fromX = myBorderSize;
			toX = myPixelWidth - myBorderSize;
			float halfGrid = myGridSize / 2.0f;
			fromY = myBorderSize + halfGrid;
			for (int k = 0; k <= Height; k++) {
				g.DrawLine(gridPen, fromX, fromY, toX, fromY);
				fromY += myBoxHeight + myGridSize;
			}

			fromY = myBorderSize;
			toY = myPixelHeight - myBorderSize;
			fromX = myBorderSize + halfGrid;
			for (int k = 0; k <= Width; k++) {
				g.DrawLine(gridPen, fromX, fromY, fromX, toY);
				fromX += myBoxWidth + myGridSize;
			}
			fromX = myBorderSize + myGridSize;
			fromY = myBorderSize + myGridSize;
			RectangleF rect = new RectangleF(fromX, fromY, myBoxWidth, myBoxHeight);
			StringFormat textFormat = new StringFormat();
			textFormat.Alignment = StringAlignment.Center;
			textFormat.LineAlignment = StringAlignment.Center;
			for (int y = 0; y < Height; y++) {
				fromX = myBorderSize + myGridSize;
				for (int x = 0; x < Width; x++) {
					rect.X = fromX;
					rect.Y = fromY;
					// If both case flags are set, lowercase wins because it is applied last.
					String n = field[x, y].character.ToString();
					if (ConvertToUppercase) n = field[x, y].character.ToString().ToUpper();
					if (ConvertToLowercase) n = field[x, y].character.ToString().ToLower();
					// Word cells get the puzzle font, color and optional background only while
					// HighlightWords is on. Otherwise they are drawn exactly like filler, which is
					// how the puzzle image hides the answers.
					if (field[x, y].status == FieldStatus.Word && HighlightWords) {
						if (!PuzzleBgTransparent) g.FillRectangle(puzzleBgBrush, rect);
						g.DrawString(n, puzzleFont, puzzleFontBrush, rect, textFormat);
					}
					else {
						g.DrawString(n, boxFont, fontBrush, rect, textFormat);
					}

					fromX += myBoxWidth + myGridSize;
				}
				fromY += myBoxHeight + myGridSize;
			}
			// The border pen is centered half its width from each edge, so the stroke covers the
			// outer band from 0 to myBorderSize.
			float borderOffset = myBorderSize / 2.0f;
			g.DrawLine(borderPen, 0, borderOffset, myPixelWidth, borderOffset);
			g.DrawLine(borderPen, 0, myPixelHeight - borderOffset, myPixelWidth, myPixelHeight - borderOffset);
			g.DrawLine(borderPen, borderOffset, 0, borderOffset, myPixelHeight);
			g.DrawLine(borderPen, myPixelWidth - borderOffset, 0, myPixelWidth - borderOffset, myPixelHeight);

			if (HighlightWords && HighlightBorderEnabled) {
				PointF topLeft = new Point(0, 0);
				PointF topRight = new Point(0, 0);
				PointF bottomRight = new Point(0, 0);
				PointF bottomLeft = new Point(0, 0);
				PointF[] pts = new PointF[4] { topLeft, topRight, bottomRight, bottomLeft };
				float halfHighlight = myHighlightSize / 2.0f;

				float offsetW = myBoxWidth * 0.1f;
				float offsetH = myBoxHeight * 0.1f;

				// Corners come from the same cell formula. For a word spanning cells 3 to 5 in row
				// 2, with border 5, grid 2 and box 24: left = 5 + 4*2 + 3*24 = 85, right = 5 + 6*2
				// + 6*24 = 161, top = 5 + 3*2 + 2*24 = 59 and bottom = 5 + 3*2 + 3*24 = 83. The
				// corners are then inset by 10% of a box, and by half the pen width on the right
				// and bottom.
				foreach (Rectangle r in wordPos) {
					pts[0].X = myBorderSize + (r.Left + 1) * myGridSize + r.Left * myBoxWidth;
					pts[0].Y = myBorderSize + (r.Top + 1) * myGridSize + r.Top * myBoxHeight;
					pts[1].X = myBorderSize + (r.Right + 1) * myGridSize + (r.Right + 1) * myBoxWidth;
					pts[1].Y = pts[0].Y;
					pts[2].X = pts[1].X;
					pts[2].Y = myBorderSize + (r.Bottom + 1) * myGridSize + (r.Bottom + 1) * myBoxHeight;
					pts[3].X = pts[0].X;
					pts[3].Y = pts[2].Y;

					pts[0].X += offsetW;
					pts[0].Y += offsetH;

					pts[1].X += -offsetW - halfHighlight;
					pts[1].Y += offsetH;

					pts[2].X += -offsetW - halfHighlight;
					pts[2].Y += -offsetH - halfHighlight;

					pts[3].X += offsetW;
					pts[3].Y += -offsetH - halfHighlight;

					// A low-tension closed cardinal curve through the four inset corners gives a
					// rounded outline. High-quality smoothing is turned on only for this curve and
					// reset afterwards.
					g.SmoothingMode = SmoothingMode.HighQuality;
					g.DrawClosedCurve(highlightPen, pts, 0.14f, FillMode.Winding);
					g.SmoothingMode = SmoothingMode.Default;
				}
			}

			// The condition checks the full input list words, not UsedWords, so it depends on how
			// many words were given, not how many were placed.
			if (words != null && words.Length >= 3) {
				DrawEvaluation(g, myPixelWidth, myPixelHeight);
			}
			// Only the objects created here are disposed. The Graphics object g belongs to the
			// caller.
			boxFont.Dispose();
			puzzleFont.Dispose();
			borderPen.Dispose();
			gridPen.Dispose();
			highlightPen.Dispose();
			fontBrush.Dispose();
			puzzleBgBrush.Dispose();
			puzzleFontBrush.Dispose();
			backgroundBrush.Dispose();
			textFormat.Dispose();
		}

		/// <summary>
		/// Draw complete field
		/// </summary>
		public override Bitmap Draw() {
			// The bitmap size follows the cell layout. With the defaults at 96 DPI on a 16x16
			// grid: 5*2 + 2*17 + 24*16 = 428 pixels square. The Graphics object is disposed here,
			// but the bitmap is returned to the caller.
			int BoxWidth = (int)Math.Round(ScaleDpi(BoxSize.Width));
			int BoxHeight = (int)Math.Round(ScaleDpi(BoxSize.Height));
			int BorderSize = (int)Math.Round(ScaleDpi(this.BorderSize));
			int GridSize = (int)Math.Round(ScaleDpi(this.GridSize));

			int totalWidth = (BorderSize * 2) + GridSize * (Width + 1) + (BoxWidth * Width);
			int totalHeight = (BorderSize * 2) + GridSize * (Height + 1) + (BoxHeight * Height);

			bmp = new Bitmap(totalWidth, totalHeight);
			Graphics g = Graphics.FromImage(bmp);
			DrawField(g, totalWidth, totalHeight, BoxWidth, BoxHeight, BorderSize, GridSize);

			g.Dispose();

			return bmp;
		}

		/// <summary>
		/// Counts Word cells against all other cells. Crossing words share cells, so usedFields can
		/// be smaller than the total letter count. Before Generate every cell is None, so all Width
		/// * Height cells count as unused.
		/// </summary>
		public void GetFieldStatus(out int usedFields, out int unusedFields) {
			int used = 0;
			int unused = 0;
			for (int y = 0; y < Height; y++) {
				for (int x = 0; x < Width; x++) {
					if (field[x, y].status == FieldStatus.Word) used++;
					else unused++;
				}
			}
			usedFields = used;
			unusedFields = unused;
		}

		/// <summary>
		/// Writes one placed word per line in the system default encoding. Any failure is shown in
		/// a message box and not rethrown.
		/// </summary>
		void SaveUsedWordsToFile(string fileName) {
			try {
				System.IO.File.WriteAllLines(fileName, UsedWords, System.Text.Encoding.Default);
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "I/O Error:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Dpi is set to the export value so Draw renders at that resolution. The puzzle is drawn
		/// without highlighting and the solution with it. Every exception in the try is caught, so
		/// Dpi and HighlightWords are restored after a failure too.
		/// </summary>
		public override void SavePuzzle(string puzzleFileName, string solutionFileName, string extraFileName, float dpi) {
			float currentDpi = Dpi;
			bool currentHighlightWords = HighlightWords;

			Dpi = dpi;
			try {
				if (puzzleFileName != null && puzzleFileName.Length > 0 && SaveCheck(puzzleFileName)) {
					HighlightWords = false;
					Bitmap b1 = Draw();
					SaveExportBitmap(b1, dpi, puzzleFileName);
					b1.Dispose();
				}

				if (solutionFileName != null && solutionFileName.Length > 0 && SaveCheck(solutionFileName)) {
					HighlightWords = true;
					Bitmap b2 = Draw();
					SaveExportBitmap(b2, dpi, solutionFileName);
					b2.Dispose();
				}

				// The word list always gets a .txt extension. Path.ChangeExtension returns null
				// for a null path, so the null check that follows still covers that case.
				extraFileName = System.IO.Path.ChangeExtension(extraFileName, ".txt");
				if (extraFileName != null && extraFileName.Length > 0 && SaveCheck(extraFileName)) {
					SaveUsedWordsToFile(extraFileName);
				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "I/O Error:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}

			HighlightWords = currentHighlightWords;
			Dpi = currentDpi;
		}

		/// <summary>
		/// Renders both images at the export dpi, tags each bitmap with that resolution, and passes
		/// them to DocxWrapper with the placed-word count, the grid size and the placed words. Both
		/// settings are restored after a caught failure.
		/// </summary>
		public override void SavePuzzleDocx(string fileName, float dpi) {
			float currentDpi = Dpi;
			bool currentHighlightWords = HighlightWords;

			Dpi = dpi;
			try {
				if (fileName != null && fileName.Length > 0 && SaveCheck(fileName)) {
					HighlightWords = false;
					Bitmap puzzle = Draw();
					puzzle.SetResolution(dpi, dpi);

					HighlightWords = true;
					Bitmap solution = Draw();
					solution.SetResolution(dpi, dpi);

					new DocxWrapper(fileName, puzzle, solution, UsedWords != null ? UsedWords.Length : 0, Width, Height, UsedWords, IsUnitTest);
				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "I/O Error:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}

			HighlightWords = currentHighlightWords;
			Dpi = currentDpi;
		}

		/// <summary>
		/// Same steps as SavePuzzleDocx, but the images and word data go to RtfWrapper.
		/// </summary>
		public override void SavePuzzleRtf(string fileName, float dpi) {
			float currentDpi = Dpi;
			bool currentHighlightWords = HighlightWords;

			Dpi = dpi;
			try {
				if (fileName != null && fileName.Length > 0 && SaveCheck(fileName)) {
					HighlightWords = false;
					Bitmap puzzle = Draw();
					puzzle.SetResolution(dpi, dpi);

					HighlightWords = true;
					Bitmap solution = Draw();
					solution.SetResolution(dpi, dpi);

					new RtfWrapper(fileName, puzzle, solution, UsedWords != null ? UsedWords.Length : 0, Width, Height, UsedWords, false);
				}
			}
			catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString(), "I/O Error:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}

			HighlightWords = currentHighlightWords;
			Dpi = currentDpi;
		}

		/// <summary>
		/// Computes the same pixel size as Draw at the current Dpi, then lets
		/// PrintScaleAndTranslate set up g before drawing. Page 1 is the puzzle without highlights
		/// and page 2 is the solution with them. Any other page number draws nothing.
		/// HighlightWords is restored afterwards, and the result is true only for pages below 2.
		/// </summary>
		public override bool PrintPage(Graphics g, int pageNo, Rectangle marginBounds, bool stretchToFit, bool center, float dpi) {
			int BoxWidth = (int)Math.Round(ScaleDpi(BoxSize.Width));
			int BoxHeight = (int)Math.Round(ScaleDpi(BoxSize.Height));
			int BorderSize = (int)Math.Round(ScaleDpi(this.BorderSize));
			int GridSize = (int)Math.Round(ScaleDpi(this.GridSize));

			int totalWidth = (BorderSize * 2) + GridSize * (Width + 1) + (BoxWidth * Width);
			int totalHeight = (BorderSize * 2) + GridSize * (Height + 1) + (BoxHeight * Height);

			PrintScaleAndTranslate(g, marginBounds, stretchToFit, center, totalWidth, totalHeight);

			bool currentHighlight = HighlightWords;
			switch (pageNo) {
			case 1:
				HighlightWords = false;
				DrawField(g, totalWidth, totalHeight, BoxWidth, BoxHeight, BorderSize, GridSize);
				break;
			case 2:
				HighlightWords = true;
				DrawField(g, totalWidth, totalHeight, BoxWidth, BoxHeight, BorderSize, GridSize);
				break;
			};

			HighlightWords = currentHighlight;
			return (pageNo < 2);
		}
	}
}

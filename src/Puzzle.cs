/*
 * Gives puzzle generators a common base and writes their RTF handouts. PuzzleBase supplies
 * overridable drawing, printing and saving, plus helpers that derived classes combine: SaveCheck
 * clears the target path before any write, GetImageFormat picks the encoding from the file
 * extension, PrintScaleAndTranslate and BmpRectToPageRect place a bitmap on a printed page, and
 * DrawEvaluation overlays a banner when IsLicensed is false. The bmp field holds whatever Draw
 * produced last, and one Random instance serves each generator. RtfWrapper does all its work in
 * its constructors, building a word-search or crossword document from ready-made bitmaps and text
 * and writing it straight to disk.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ESCommon.Rtf;
using puzzle_generator.Properties;

namespace puzzle_generator
{
    #region Common

    #region PuzzleBase

    /// <summary>
    /// Base class for all kind of puzzle generator. It draw, print or save puzzle depending on the child class.
    /// </summary>
    [Serializable]
    public class PuzzleBase
    {
        #region Variables
        /// <summary>
        /// Overwritten by each Draw call with the bitmap it returns, so the caller and this field
        /// refer to the same object.
        /// </summary>
        protected Bitmap bmp;
        /// <summary>
        /// Created once per instance, so repeated generations by one generator draw from a single
        /// sequence instead of reseeding each time.
        /// </summary>
        protected Random random;
        protected bool isLicensed;
        public int NumPrintPages = 2;
        #endregion

        #region Properties
        /// <summary>
        /// Browsable(false) keeps these flags out of a PropertyGrid while code can still set them.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsUnitTest { set; get; }
        [System.ComponentModel.Browsable(false)]
        public bool IsLicensed { set; get; }
        #endregion

        #region Constructors
        public PuzzleBase()
        {
            bmp = null;
            random = new Random();
            isLicensed = false;
        }
        #endregion

        #region Draw
        /// <summary>
        /// The base version only yields a blank 800 by 800 white bitmap; it stores the result in
        /// bmp and returns that same object, so disposing the returned bitmap also invalidates the
        /// field.
        /// </summary>
        public virtual Bitmap Draw()
        {
            int width = 800;
            int height = 800;

            bmp = new Bitmap(width, height);
            Graphics g = System.Drawing.Graphics.FromImage(bmp);
            g.Clear(System.Drawing.Color.White);

            // The Graphics is released here, while the bitmap it drew on stays alive for the
            // caller.
            g.Dispose();

            return bmp;
        }
        #endregion
        
        #region Image management
        /// <summary>
        /// Save bitmap with sepecified dpi
        /// </summary>
        /// <param name="bmpOut"></param>
        /// <param name="dpi"></param>
        /// <param name="fileName"></param>
        protected void SaveExportBitmap(Bitmap bmpOut, float dpi, string fileName) {
            // SetResolution records dpi as metadata and changes no pixels, so a 3000-pixel-wide
            // bitmap saved at 300 dpi reports 10 inches. It alters the passed bitmap itself, not a
            // copy.
            bmpOut.SetResolution(dpi, dpi);

            // A name without an extension throws ArgumentException from here, and this method does
            // not catch it.
            ImageFormat imageFormat = GetImageFormat(fileName);

            if (imageFormat == System.Drawing.Imaging.ImageFormat.Jpeg) {
                // Get encoder
                var encoder = GetEncoder(System.Drawing.Imaging.ImageFormat.Jpeg);
                var encoderParameters = new EncoderParameters(1);
                // Define quality
                var encoderParameter = new EncoderParameter(Encoder.Quality, Settings.Default.JpgQuality);
                encoderParameters.Param[0] = encoderParameter;

                bmpOut.Save(fileName, encoder, encoderParameters);
            }
            else
                bmpOut.Save(fileName, imageFormat);
        }
        #endregion

        #region Print
        /// <summary>
        /// Defines the page size, margin and print size
        /// </summary>
        /// <param name="g"></param>
        /// <param name="marginBounds"></param>
        /// <param name="stretchToFit"></param>
        /// <param name="center"></param>
        /// <param name="pixelWidth"></param>
        /// <param name="pixelHeight"></param>
        protected void PrintScaleAndTranslate(Graphics g, Rectangle marginBounds,
            bool stretchToFit, bool center, int pixelWidth, int pixelHeight)
        {
            // Position image in bounds area
            float x = marginBounds.X;
            // Sets the transform on g so that a bitmap drawn afterwards at (0,0) at its pixel size
            // lands inside marginBounds. The calls add to whatever transform g already has, so g
            // should start from identity.
            float y = marginBounds.Y;

            if (stretchToFit)
            {
                // Scale image to fix page bounds
                float widthFactor = (float)marginBounds.Width / pixelWidth;
                float heightFactor = (float)marginBounds.Height / pixelHeight;
                // The smaller factor keeps the whole image inside the margins and preserves its
                // aspect ratio: for a 600x800 margin and a 1200x1200 image the factors are 0.5 and
                // about 0.667, so 0.5 is used and the image becomes 600x600.
                float factor = Math.Min(widthFactor, heightFactor);

                // Center image into page bounds.
                if (center)
                {
                    // Centering uses the scaled size: continuing the example, x gains (600-600)/2
                    // = 0 and y gains (800-600)/2 = 100.
                    x += (marginBounds.Width - pixelWidth * factor) / 2;
                    y += (marginBounds.Height - pixelHeight * factor) / 2;
                }

                // Translation is set before scaling; because GDI+ prepends the scale, pixels are
                // scaled first and the offset stays in page units instead of being scaled as well.
                g.TranslateTransform(x, y);
                g.ScaleTransform(factor, factor);
            }
            else
            {
                // Center image into page bounds
                if (center)
                {
                    // Without stretching one pixel is one page unit, so an image wider than the
                    // margin gets a negative offset and overflows both sides equally, e.g. margin
                    // 500 and image 700 give -100. The 2f keeps the half unit from an odd
                    // difference.
                    x += (marginBounds.Width - pixelWidth) / 2f;
                    y += (marginBounds.Height - pixelHeight) / 2f;
                    g.TranslateTransform(x, y);
                }
                else
                {
                    g.TranslateTransform(x, y);
                }
            }
        }

        /// <summary>
        /// Return the size of bmp object in the available marginBounds (respecting scaling factor)
        /// </summary>
        /// <param name="marginBounds">Available place in page</param>
        /// <param name="bmp">Puzzle to print</param>
        /// <returns>Bounding box of bmp to fit in marginBounds</returns>
        protected RectangleF BmpRectToPageRect(Rectangle marginBounds, Bitmap bmp)
        {
            // Fits the bitmap's aspect ratio into the margin box and anchors it at the box's
            // top-left corner without centering. Example: margin 600x800 (ratio 0.75) and bitmap
            // 1000x500 (ratio 2); since 2 > 0.75 the width stays 600 and the height becomes 300.
            // The adapted side is rounded to a whole number, and both bitmap and margin need
            // nonzero sizes for the ratios to mean anything.
            RectangleF rect = new Rectangle();
            int availableWidth = marginBounds.Width;
            int availableheight = marginBounds.Height;

            float bmpRatio = bmp.Width / (float)bmp.Height;
            float availableRatio = availableWidth / (float)availableheight;

            float endingHeight = marginBounds.Height;
            float endingWidth = marginBounds.Width;

            if (bmpRatio > availableRatio)
            {
                // bmpRatio stricly positive
                // availableRatio stricly positive

                // we take availableWidth (maximize width), adapt height
                endingHeight = Convert.ToInt32(availableWidth / bmpRatio);
            }
            else
            {
                // we take availableheight (maximize height), adapt width
                endingWidth = Convert.ToInt32(bmpRatio * availableheight);
            }

            rect.X = marginBounds.X;
            rect.Y = marginBounds.Y;
            rect.Width = endingWidth;
            rect.Height = endingHeight;
            return rect;
        }

        /// <summary>
        /// Print specified page of the document
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pageNo"></param>
        /// <param name="marginBounds"></param>
        /// <param name="stretchToFit"></param>
        /// <param name="center"></param>
        /// <param name="dpi"></param>
        /// <returns></returns>
        public virtual bool PrintPage(Graphics g, int pageNo, Rectangle marginBounds, bool stretchToFit, bool center, float dpi)
        {
            // The base version draws nothing and returns false; derived classes override it to
            // render page pageNo.
            return false;
        }
        #endregion

        #region Save
        /// <summary>
        /// Returns true when the path may be written: either no file exists, or the user confirmed
        /// and the old file was deleted. It returns false for a null name, a cancelled prompt, or a
        /// delete that fails with an I/O or access error, which is shown to the user; other
        /// exceptions from File.Delete propagate. The old file is gone before anything new is
        /// written, so a later failed save leaves nothing at that path.
        /// </summary>
        protected bool SaveCheck(string fileName)
        {
            if (fileName == null) return false;

            if (File.Exists(fileName))
            {
                if (MessageBox.Show(strings.OverwriteCaption1 + fileName + strings.OverwriteCaption2,
                    strings.OverwriteTitle,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message.ToString(), "I/O Error:",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the codec from the GetImageDecoders list whose FormatID equals the format's
        /// Guid, or null when none matches.
        /// </summary>
        protected ImageCodecInfo GetEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
            {
                if (codec.FormatID == format.Guid)
                    return codec;
            }
            return null;
        }

        /// <summary>
        /// The extension is compared case-insensitively, so "A.PNG" gives Png, and .jpg/.jpeg and
        /// .tif/.tiff each share a format. Any unlisted extension, such as ".dat", falls back to
        /// Bmp. A null name also reaches the exception, because GetExtension yields null for it.
        /// </summary>
        protected static ImageFormat GetImageFormat(string fileName)
        {
            // Get file extension
            string ext = Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(ext)) {
                throw new ArgumentException(string.Format("Unable to determine file extension for fileName: {0}", fileName));
            }

            switch (ext.ToLower())
            {
                case ".gif":
                    return ImageFormat.Gif;
                case ".ico":
                    return ImageFormat.Icon;
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".png":
                    return ImageFormat.Png;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                case ".wmf":
                    return ImageFormat.Wmf;
                default:
                    return ImageFormat.Bmp;
            }
        }

        /// <summary>
        /// The base version ignores the solution and extra file names and the dpi, and writes only
        /// a fresh Draw result to puzzleFileName. Any failure, including the ArgumentException for
        /// a missing extension, is shown in a message box instead of being thrown; since SaveCheck
        /// runs first, an existing file may already be deleted by then.
        /// </summary>
        public virtual void SavePuzzle(string puzzleFileName, string solutionFileName, string extraFileName, float dpi)
        {
            if (!SaveCheck(puzzleFileName)) return;
            try
            {
                Bitmap bmp = Draw();
                bmp.Save(puzzleFileName, GetImageFormat(puzzleFileName));
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString(), "I/O Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save puzzle into Docx document
        /// </summary>
        public virtual void SavePuzzleDocx(string fileName, float dpi)
        {
            // The base version only runs the overwrite check, which can delete an existing file,
            // and writes nothing; derived classes produce the document.
            if (!SaveCheck(fileName)) return;
        }

        /// <summary>
        /// Save Puzzle into Rtf document
        /// </summary>
        public virtual void SavePuzzleRtf(string fileName, float dpi)
        {
            // As with the Docx variant, only the overwrite check runs here.
            if (!SaveCheck(fileName)) return;
        }
        #endregion

        #region evalation
        /// <summary>
        /// Draws a banner with the RegistrationType text across the image when IsLicensed is false.
        /// The text is scaled so that its measured width equals myPixelWidth: a width of 800 and a
        /// measured width of 400 give factor 2.
        /// </summary>
        protected void DrawEvaluation(Graphics g, int myPixelWidth, int myPixelHeight)
        {
            if (!IsLicensed)
            {
                // Evaluation message
                Brush brMessage = new SolidBrush(Color.FromArgb(255, 220, 50, 30));
                Brush brMessageBackground = new SolidBrush(Color.FromArgb(222, 220, 220, 220));
                Font fontMessage = new Font("Arial", 16, FontStyle.Regular);

                // Scale
                g.SmoothingMode = SmoothingMode.HighQuality;
                SizeF size = g.MeasureString(strings.RegistrationType, fontMessage);
                float factor = myPixelWidth / size.Width;
                g.ScaleTransform(factor, factor);

                // Draw message
                float y = ((myPixelHeight / 2.0f) - size.Height) / factor;
                
                // y is divided by factor because it is applied after scaling; with height 800 and
                // a text height of 25, y is (400-25)/2 = 187.5, which lands at pixel 375, so the
                // band's top sits one unscaled text height above the middle. The background brush
                // has alpha 222, so the image shows faintly through.
                g.FillRectangle(brMessageBackground, 0, y,
                    size.Width, size.Height);
                
                // The transform is reset afterwards, which also clears any transform the caller
                // set earlier, such as one from PrintScaleAndTranslate, so drawing that relies on
                // it must come before this call.
                g.DrawString(strings.RegistrationType, fontMessage, brMessage, 0, y);

                // Reset
                g.ResetTransform();
            }
        }
        #endregion
    }

    #endregion

    #region RtfWrapper

    /// <summary>
    /// Builds an RTF document in memory and writes it to fileName inside the constructor, so
    /// constructing an instance is the whole operation; every other member is a private helper.
    /// </summary>
    class RtfWrapper
    {
        /// <summary>
        /// Word-search layout: title, introduction and puzzle image, then a page break, the
        /// solution image, another page break, and the word list joined by ", ". A null word list
        /// yields an empty line under its title.
        /// </summary>
        public RtfWrapper(string fileName, Bitmap imgPuzzle, Bitmap imgSolution,
            int numWords, int puzzleWidth, int puzzleHeight, string[] words, bool IsUnitTest)
        {
            if (words == null)
                words = new string[] { };

            // Unit tests get a fixed date string so the generated document does not change from
            // day to day.
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            if (IsUnitTest)
                date = "3000-23-23";

            // Create document
            RtfDocument doc = new RtfDocument();
            doc.FontTable.Add(new RtfFont("Arial"));
            // Title and header text refer to colours by their position in this table, so its order
            // matters.
            doc.ColorTable.AddRange(new RtfColor[] { new RtfColor(System.Drawing.Color.Black), new RtfColor(34, 35, 172), new RtfColor(System.Drawing.Color.Red) });
            RtfFormattedParagraph para = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfFormattedParagraph paraSolution = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfFormattedParagraph paraExtra = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfPageBreak pgbreak = new RtfPageBreak();

            InsertTitle(para, strings.DocWordSearchTitle);
            InsertText(para, string.Format(strings.DocWordSearchIntroduction, date, numWords, puzzleWidth, puzzleHeight));
            InsertText(para, "");
            InsertImage(para, imgPuzzle);
            InsertTitle(paraSolution, strings.DocWordSearchSolutiontTitle);
            InsertImage(paraSolution, imgSolution);
            InsertTitle(paraExtra, strings.DocWordSearchExtraTitle);
            InsertText(paraExtra, string.Join(", ", words));
            doc.Contents.AddRange(new RtfDocumentContentBase[] { para, pgbreak, paraSolution, pgbreak, paraExtra });

            // Save
            RtfWriter wtr = new RtfWriter();
            // StreamWriter creates or overwrites the file, and the using block closes it even if
            // Write throws.
            using (TextWriter writer = new StreamWriter(fileName))
            {
                wtr.Write(writer, doc);
            }
        }

        /// <summary>
        /// Crossword layout: the first page holds the puzzle and the extra image, the second the
        /// numbered question table, and the third the solution image followed by solutionText.
        /// questions must not be null, and answers needs at least as many entries as questions.
        /// </summary>
        public RtfWrapper(string fileName, Bitmap imgPuzzle, Bitmap imgSolution, Bitmap imgExtra,
            int numWords, int puzzleWidth, int puzzleHeight, string[] questions, string[] answers, string solutionText, bool IsUnitTest)
        {
            string date = DateTime.Now.ToString("yyyy-MM-dd");
            if (IsUnitTest)
                date = "3000-23-23";

            // Create document
            RtfDocument doc = new RtfDocument();
            doc.FontTable.Add(new RtfFont("Arial"));
            doc.ColorTable.AddRange(new RtfColor[] { new RtfColor(System.Drawing.Color.Black), new RtfColor(34, 35, 172), new RtfColor(System.Drawing.Color.Red) });
            RtfFormattedParagraph para = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfFormattedParagraph paraExtra2 = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfFormattedParagraph paraSolution = new RtfFormattedParagraph(new RtfParagraphFormatting(11, RtfTextAlign.Left));
            RtfPageBreak pgbreak = new RtfPageBreak();
            
            // Sized for three columns (number, question, answer) and one header row plus one row
            // per question.
            RtfTable table = new RtfTable(RtfTableAlign.Center, 3, questions.Length + 1);

            InsertTitle(para, strings.DocCrosswordTitle);
            InsertText(para, string.Format(strings.DocCrosswordIntroduction, date, numWords, puzzleWidth, puzzleHeight));
            InsertText(para, "");
            InsertImage(para, imgPuzzle);
            InsertText(para, "");
            InsertText(para, strings.DocCrosswordExtra1);
            InsertImage(para, imgExtra);
            InsertTitle(paraExtra2, strings.DocCrosswordExtra2);
            InsertText(paraExtra2, "");
            InsertTable(table, questions, answers);
            InsertTitle(paraSolution, strings.DocCrosswordSolutionTitle);
            InsertImage(paraSolution, imgSolution);
            InsertText(paraSolution, "");
            InsertText(paraSolution, strings.DocCrosswordExtra1+" "+solutionText);
            doc.Contents.AddRange(new RtfDocumentContentBase[] { para, pgbreak, paraExtra2, table, pgbreak, paraSolution });

            // Save
            RtfWriter wtr = new RtfWriter();
            using (TextWriter writer = new StreamWriter(fileName))
            {
                wtr.Write(writer, doc);
            }
        }
        
        private void InsertTitle(RtfFormattedParagraph para, string title)
        {
            // Titles are bold, use 12 where body text uses 11, take colour index 2, and end with a
            // line break so the following content starts on a new line.
            RtfFormattedText ftxt = new RtfFormattedText(title, -1, 12);
            ftxt.Bold = true;
            ftxt.TextColorIndex = 2;
            para.AppendText(ftxt);
            InsertLineBreak(para);
        }
        
        private void InsertLineBreak(RtfFormattedParagraph para)
        {
            para.Contents.Add(new RtfLineBreak());
        }
        
        private void InsertText(RtfFormattedParagraph para, string text)
        {
            // Each call starts a new paragraph, so passing an empty string inserts a blank line.
            para.AppendParagraph(new RtfFormattedText(text,-1,11));
        }

        private void InsertTable(RtfTable table, string[] questions, string[] answers)
        {
            table.Align = RtfTableAlign.Left;
            // The number column is fixed at 2 cm, about 1134 twips; the other columns keep the
            // table's default widths.
            table.Columns[0].Width = ESCommon.TwipConverter.ToTwip(2.0f, ESCommon.MetricUnit.Centimeter);

            RtfFormattedText ftxt0 = new RtfFormattedText(strings.DocNumberColumn, -1, 11);
            ftxt0.Bold = true;
            ftxt0.TextColorIndex = 2;

            RtfFormattedText ftxt1 = new RtfFormattedText(strings.DocQuestionColumn, -1, 11);
            ftxt1.Bold = true;
            ftxt1.TextColorIndex = 2;

            RtfFormattedText ftxt2 = new RtfFormattedText(strings.DocAnswerColumn, -1, 11);
            ftxt2.Bold = true;
            ftxt2.TextColorIndex = 2;

            table[0, 0].AppendText(ftxt0);
            table[1, 0].AppendText(ftxt1);
            table[2, 0].AppendText(ftxt2);

            // Row 0 holds the headers, so question i-1 and its answer go in row i, numbered from
            // 1.
            for (int i = 1; i <= questions.Length; i++)
            {
                table.Rows[i].Align = RtfTableAlign.Left;
                table[0, i].AppendText((i).ToString());
                table[1, i].AppendText(questions[i-1]);
                table[2, i].AppendText(answers[i-1]);
            }
        }

        /// <summary>
        /// The bitmap is embedded as PNG at its own resolution and shrunk by the percentage from
        /// ComputeScale. Any failure is shown in a message box and only the image is left out; the
        /// constructor still writes the document.
        /// </summary>
        private void InsertImage(RtfFormattedParagraph para, Bitmap img)
        {
            try
            {
                int scale;
                RtfImage Image = new RtfImage(img, RtfImageFormat.Png,
                    img.HorizontalResolution, img.VerticalResolution);
                scale = ComputeScale(img);
                Image.ScaleX = scale;  // ensured to fit in page
                Image.ScaleY = scale;
                para.AppendParagraph(Image);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message.ToString(), "I/O Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns a percentage that fits the image into a 16 by 20 cm area without ever enlarging
        /// it. Example: a 2000x1000 pixel bitmap at 96 dpi is about 52.9 by 26.5 cm, giving 30.2
        /// and 75.6; the smaller wins, and the cast truncates it to 30.
        /// </summary>
        private int ComputeScale(Bitmap img)
        {
            float scaleX = 100;
            float scaleY = 100;
            float pageWidth = 16; // usable page width, in cm
            float pageHeight = 20; // usable page height, in cm

            // compute size of image, in cm
            float imgWidth = img.Width / img.HorizontalResolution * 2.54f; 
            float imgHeight = img.Height / img.HorizontalResolution * 2.54f; 
            if (imgWidth > pageWidth)
            {
                scaleX = pageWidth*100 / imgWidth;
            }
            if (imgHeight > pageHeight)
            {
                scaleY = pageHeight*100 / imgHeight;
            }
            return ((int) Math.Min(scaleX, scaleY));
        }
    }

    #endregion

    #endregion
}

// Stand-in for the ESCommon.Rtf library, which no package registry serves. Written from the calls
// that RtfWrapper (src/Puzzle.cs) makes, with only those types and members: it writes a real RTF
// document with font and colour tables, formatted runs, line and page breaks, tables and PNG
// pictures.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace ESCommon
{
    public enum MetricUnit { Centimeter }

    public static class TwipConverter
    {
        /// 1440 twips are one inch.
        public static int ToTwip(float value, MetricUnit unit)
        {
            return (int)Math.Round(value / 2.54f * 1440f);
        }
    }
}

namespace ESCommon.Rtf
{
    public enum RtfTextAlign { Left }
    public enum RtfTableAlign { Left, Center }
    public enum RtfImageFormat { Png }

    public abstract class RtfDocumentContentBase
    {
        internal abstract void Write(StringBuilder rtf);

        internal static string Escape(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\line ");
                else if (c == '\r') continue;
                else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }

    public class RtfFont
    {
        public string Name;
        public RtfFont(string name) { Name = name; }
    }

    public class RtfColor
    {
        public Color Color;
        public RtfColor(Color color) { Color = color; }
        public RtfColor(int red, int green, int blue) { Color = Color.FromArgb(red, green, blue); }
    }

    public class RtfDocument
    {
        public List<RtfFont> FontTable = new List<RtfFont>();
        public List<RtfColor> ColorTable = new List<RtfColor>();
        public List<RtfDocumentContentBase> Contents = new List<RtfDocumentContentBase>();
    }

    public class RtfParagraphFormatting
    {
        public int FontSize;
        public RtfTextAlign Align;
        public RtfParagraphFormatting(int fontSize, RtfTextAlign align) { FontSize = fontSize; Align = align; }
    }

    public class RtfFormattedText : RtfDocumentContentBase
    {
        public string Text;
        public int FontIndex;
        public int FontSize;
        public bool Bold;
        public int TextColorIndex = -1;

        /// A font index of -1 takes the document's first font.
        public RtfFormattedText(string text, int fontIndex, int fontSize)
        {
            Text = text;
            FontIndex = fontIndex;
            FontSize = fontSize;
        }

        internal override void Write(StringBuilder rtf)
        {
            rtf.Append("{\\f").Append(Math.Max(FontIndex, 0)).Append("\\fs").Append(FontSize * 2);
            if (Bold) rtf.Append("\\b");
            if (TextColorIndex >= 0) rtf.Append("\\cf").Append(TextColorIndex);
            rtf.Append(' ').Append(Escape(Text)).Append('}');
        }
    }

    public class RtfLineBreak : RtfDocumentContentBase
    {
        internal override void Write(StringBuilder rtf) { rtf.Append("\\line "); }
    }

    public class RtfPageBreak : RtfDocumentContentBase
    {
        internal override void Write(StringBuilder rtf) { rtf.Append("\\page "); }
    }

    class RtfParagraphEnd : RtfDocumentContentBase
    {
        internal override void Write(StringBuilder rtf) { rtf.Append("\\par "); }
    }

    public class RtfImage : RtfDocumentContentBase
    {
        public int ScaleX = 100;
        public int ScaleY = 100;
        byte[] data;
        int width, height;
        float dpiX, dpiY;

        public RtfImage(Bitmap image, RtfImageFormat format, float dpiX, float dpiY)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                data = ms.ToArray();
            }
            width = image.Width;
            height = image.Height;
            this.dpiX = dpiX;
            this.dpiY = dpiY;
        }

        internal override void Write(StringBuilder rtf)
        {
            rtf.Append("{\\pict\\pngblip\\picw").Append(width).Append("\\pich").Append(height)
               .Append("\\picwgoal").Append((int)Math.Round(width / dpiX * 1440f))
               .Append("\\pichgoal").Append((int)Math.Round(height / dpiY * 1440f))
               .Append("\\picscalex").Append(ScaleX).Append("\\picscaley").Append(ScaleY).Append('\n');
            for (int i = 0; i < data.Length; i++)
            {
                rtf.Append(data[i].ToString("x2"));
                if (i % 64 == 63) rtf.Append('\n');
            }
            rtf.Append('}');
        }
    }

    public class RtfFormattedParagraph : RtfDocumentContentBase
    {
        public RtfParagraphFormatting Formatting;
        public List<RtfDocumentContentBase> Contents = new List<RtfDocumentContentBase>();

        public RtfFormattedParagraph(RtfParagraphFormatting formatting) { Formatting = formatting; }
        public RtfFormattedParagraph() : this(new RtfParagraphFormatting(11, RtfTextAlign.Left)) { }

        public void AppendText(RtfFormattedText text) { Contents.Add(text); }
        public void AppendText(string text) { Contents.Add(new RtfFormattedText(text, -1, Formatting.FontSize)); }

        /// Adds the content and ends a paragraph after it.
        public void AppendParagraph(RtfDocumentContentBase content)
        {
            Contents.Add(content);
            Contents.Add(new RtfParagraphEnd());
        }

        internal override void Write(StringBuilder rtf)
        {
            rtf.Append("\\pard\\ql\\fs").Append(Formatting.FontSize * 2).Append(' ');
            foreach (RtfDocumentContentBase content in Contents)
                content.Write(rtf);
            rtf.Append("\\par\n");
        }
    }

    public class RtfTableColumn
    {
        public int Width;
    }

    public class RtfTableRow
    {
        /// Null takes the table's alignment.
        public RtfTableAlign? Align;
    }

    public class RtfTable : RtfDocumentContentBase
    {
        public RtfTableAlign Align;
        public RtfTableColumn[] Columns;
        public RtfTableRow[] Rows;
        RtfFormattedParagraph[,] cells;

        public RtfTable(RtfTableAlign align, int columnCount, int rowCount)
        {
            Align = align;
            Columns = new RtfTableColumn[columnCount];
            Rows = new RtfTableRow[rowCount];
            cells = new RtfFormattedParagraph[columnCount, rowCount];
            // The columns share 16 cm until a width is set.
            for (int c = 0; c < columnCount; c++)
                Columns[c] = new RtfTableColumn { Width = TwipConverter.ToTwip(16f, MetricUnit.Centimeter) / columnCount };
            for (int r = 0; r < rowCount; r++)
            {
                Rows[r] = new RtfTableRow();
                for (int c = 0; c < columnCount; c++)
                    cells[c, r] = new RtfFormattedParagraph();
            }
        }

        public RtfFormattedParagraph this[int column, int row]
        {
            get { return cells[column, row]; }
        }

        internal override void Write(StringBuilder rtf)
        {
            for (int r = 0; r < Rows.Length; r++)
            {
                rtf.Append("\\trowd\\trgaph70").Append((Rows[r].Align ?? Align) == RtfTableAlign.Center ? "\\trqc" : "\\trql");
                int right = 0;
                foreach (RtfTableColumn column in Columns)
                {
                    right += column.Width;
                    rtf.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx").Append(right);
                }
                rtf.Append('\n');
                for (int c = 0; c < Columns.Length; c++)
                {
                    rtf.Append("\\pard\\intbl\\ql\\fs").Append(cells[c, r].Formatting.FontSize * 2).Append(' ');
                    foreach (RtfDocumentContentBase content in cells[c, r].Contents)
                        content.Write(rtf);
                    rtf.Append("\\cell\n");
                }
                rtf.Append("\\row\n");
            }
            // A paragraph after the table, which Word and LibreOffice need before a page break.
            rtf.Append("\\pard\\par\n");
        }
    }

    public class RtfWriter
    {
        public void Write(TextWriter writer, RtfDocument document)
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0\n{\\fonttbl");
            for (int i = 0; i < document.FontTable.Count; i++)
                rtf.Append("{\\f").Append(i).Append("\\fnil ").Append(RtfDocumentContentBase.Escape(document.FontTable[i].Name)).Append(";}");
            rtf.Append("}\n{\\colortbl");
            foreach (RtfColor color in document.ColorTable)
                rtf.Append("\\red").Append(color.Color.R).Append("\\green").Append(color.Color.G).Append("\\blue").Append(color.Color.B).Append(';');
            rtf.Append("}\n");
            foreach (RtfDocumentContentBase content in document.Contents)
                content.Write(rtf);
            rtf.Append("}\n");
            writer.Write(rtf.ToString());
        }
    }
}

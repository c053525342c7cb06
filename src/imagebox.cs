using System.Drawing;
using System.Windows.Forms;

namespace puzzle_generator
{
  ///
  /// \ingroup g-Source
  /// \class ImageBox.cs
  /// Eine Bild- oder Colorbox
  [System.Serializable()]
  public class ImageBox
  {
    /// Abmessungen
    public Rectangle Rect;
    /// Bilddateiname
    public string ImageFileName;
    /// Bildausrichtung
    public PictureBoxSizeMode ImageSizeMode;
    /// Das Bild
    public Image ImageData;
    /// Farbe
    public Color BackgroundColor;
    /// Rahmenfarbe
    public Color BorderColor;
    /// Ob mit Farbe gefuellt werden soll, Normalfall bei Farbbox
    public bool FillWithBackground;
    /// Ob ein Rahmen zu Zeichnen ist, Normalfall bei Farbbox
    public bool DrawBorder;

    /// Konstruktor
    public ImageBox()
    {
      // Rect is a field, not a property, so its members can be set in place. Defaults give a 1x1
      // box at (1,1).
      Rect.X = Rect.Y = Rect.Width = Rect.Height = 1;
      ImageFileName = null;
      ImageSizeMode = PictureBoxSizeMode.AutoSize;
      ImageData = null;
      BackgroundColor = Color.Blue;
      BorderColor = Color.Black;
      FillWithBackground = true;
      DrawBorder = true;
    }

    /// ToString
    public override string ToString()
    {
      string ret = "Colored Box ";
      string param = "";
      // The label depends only on ImageFileName; ImageData alone still reads as "Colored Box".
      if (ImageFileName != null)
      {
        ret = "Image Box ";
      }

      // With the defaults this gives "Colored Box (X:1 Y:1 Width:1 Height:1)".
      param = "(X:" + Rect.X + " Y:" + Rect.Y + " Width:" + Rect.Width + " Height:" + Rect.Height + ")";

      return ret + param;
    }
  }
}

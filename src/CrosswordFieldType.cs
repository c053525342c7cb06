using System;

namespace puzzle_generator
{
  ///
  /// \defgroup g-Source Source-Code
  /// Quellcode
  ///

  ///
  /// \ingroup g-Source
  /// \class CrosswordFieldType
  /// Ist die kleinste Feldeinheit im CrosswordMatrixField, welche die Feldbeschaffenheit beschreibt
  [Serializable()]
  public struct CrosswordFieldType
  {
    /// Feldinhalt kein Buchstabe
    public const char NonLetter = '\0';
    /// Freies Feld
    public const byte Free = 0x00;
    /// Zahl am Anfang des Wortes
    public const byte Number = 0x01;
    /// Horizontales Wort
    public const byte Horizontal = 0x02;
    /// Vertikales Wort
    public const byte Vertical = 0x04;
    /// Anfang oder Ende eines Wortes
    public const byte End = 0x08;
    /// Blockade
    public const byte Blocked = 0x10;
    /// Hort. Blockade
    public const byte HorizontalBlocked = 0x20;
    /// Vert. Blockade
    public const byte VerticalBlocked = 0x40;
    public char character;
    /// <summary>
    /// A combination of the flag constants, e.g. Number|Horizontal|End = 0x0B.
    /// </summary>
    public byte type;
    public int index;
    public int solutionNumber;
    public int wordNumber;
    public CrosswordArrowType arrowType;

    public override string ToString()
    {
      int c = (int)character;
      int a = (int)arrowType;
      // Six space-separated integers, with character and arrowType as numeric codes; FromString
      // reads this format back.
      return (c + " " + type + " " + index + " " + solutionNumber + " " + wordNumber + " " + a);
    }

    public void FromString(string str)
    {
      string[] s = str.Split(new char[] { ' ' });
      // A different field count leaves the struct unchanged; a non-numeric field throws from
      // Convert.ToInt32.
      if (s.Length != 6)
        return;
      character = (char)Convert.ToInt32(s[0]);
      type = (byte)Convert.ToInt32(s[1]);
      index = Convert.ToInt32(s[2]);
      solutionNumber = Convert.ToInt32(s[3]);
      wordNumber = Convert.ToInt32(s[4]);
      arrowType = (CrosswordArrowType)Enum.Parse(typeof(CrosswordArrowType), s[5]);
    }
  }

  /// Feldtypen des Generators, dieselben Bits wie die Konstanten in CrosswordFieldType
  public enum CrosswordFieldTypes : byte
  {
    None = CrosswordFieldType.Free,
    ArrowPlace = CrosswordFieldType.Number,
    WordHorizontal = CrosswordFieldType.Horizontal,
    WordVertical = CrosswordFieldType.Vertical,
    WordArrowPlace = CrosswordFieldType.End,
    /// Nur das Ende-Bit neben einem Wort: frei und bevorzugt fuer eine Frage
    Shared = CrosswordFieldType.End,
    Border = CrosswordFieldType.Blocked,
    EmptySpace = CrosswordFieldType.HorizontalBlocked,
    EmptySpaceVertical = CrosswordFieldType.VerticalBlocked
  }

  /// Pfeil im Fragefeld, in welche Richtung das Wort laeuft
  public enum CrosswordArrowType
  {
    None, HorizontalRight, HorizontalDown, HorizontalUp, VerticalDown, VerticalRight, VerticalLeft
  }

  /// Wortarten in Crossword.wordsType
  public static class CrosswordWordType
  {
    /// Nicht platziertes Wort
    public const byte Unused = 0;
  }
}

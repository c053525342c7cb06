using System;
using System.ComponentModel;

namespace puzzle_generator
{
  ///
  /// \ingroup g-Source
  /// \class BooleanconverterDE
  /// Umwandler von Bool nach Text in richtiger Sprache
  ///
  class BooleanconverterDE : BooleanConverter
  {
    /// Umwandlung von Text in Boolean
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      // Only an exact, case-sensitive match of the localized texts is handled here; any other
      // string goes to BooleanConverter.
      if (value != null && value is string)
      {
        if (((string)value) == strings.PropYes) return true;
        if (((string)value) == strings.PropNo) return false;
      }
      return base.ConvertFrom(context, culture, value);
    }

    /// Umwandlung von Boolean in Text
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
    {
      // Only bool to string is localized; every other value or target type falls back to the base
      // conversion.
      if (destinationType == typeof(string) && value != null
        && value is bool)
      {
        if ((bool)value == true)
          return strings.PropYes;
        else if ((bool)value == false)
          return strings.PropNo;
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}

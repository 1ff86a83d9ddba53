/*
 * Parses and formats PersistentId as text for the TypeDescriptor system, always in the invariant
 * culture. The text is either a number alone, which pairs with Guid.Empty, or a Guid and a number
 * separated by a colon.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
  internal class PersistentIdConverter : StringConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      if (sourceType == typeof(string))
      {
        return true;
      }
      return base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      try
      {
        if (value is string s)
        {
          culture = CultureInfo.InvariantCulture;
          var parts = s.Split(':');
          switch (parts.Length)
          {
            case 1:
              // For example "42" gives PersistentId(Guid.Empty, 42); in the two-part form the
              // first part must be a format Guid's string constructor accepts, or a
              // FormatException is thrown.
              return new PersistentId(Guid.Empty, int.Parse(parts[0], culture));
            case 2:
              return new PersistentId(new Guid(parts[0]), int.Parse(parts[1], culture));
          }
        }
        return base.ConvertFrom(context, culture, value);
      }
      catch (Exception e)
      {
        // Failures are logged with the offending value and then rethrown, so callers still see the
        // original exception.
        StringHelper.LogSevereConversionError(value, typeof(PersistentId), culture, e);
        throw;
      }
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
    {
      if (destinationType == typeof(string))
      {
        culture = CultureInfo.InvariantCulture;
        // Expects value to be a PersistentId and formats it in the invariant culture regardless of
        // the caller's culture.
        return ((PersistentId) value).ToString(culture);
      }
      return base.ConvertTo(context, culture, value, destinationType);
    }
  }
}

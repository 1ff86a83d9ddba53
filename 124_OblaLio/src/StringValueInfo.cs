/*
 * Describes plain text values with empty names, no unit handling and no validation rules. Format,
 * TryParse and both conversions return the string unchanged, parsing always succeeds and every
 * value counts as valid. Compare defers to string.CompareTo, which uses a culture-sensitive
 * ordering.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio
{
    namespace Numeric
    {
        public class StringValueInfo : ValueInfo<string>
        {
            public override string LongName { get { return String.Empty; } }
            public override string ShortName { get { return String.Empty; } }
            public override string Format(string value, IUnits units)
            {
                return value;
            }
            public override bool TryParse(string valueString, IUnits units, out string value)
            {
                value = valueString;
                return true;
            }
            public override int Compare(string valueA, string valueB)
            {
                // A null valueB sorts before any non-null valueA.
                return valueA.CompareTo(valueB);
            }
            public override bool IsValid(string value)
            {
                return true;
            }
            public override string ConvertTo(string systemValue, IUnits units)
            {
                return systemValue;
            }
            public override string ConvertFrom(string userValue, IUnits units)
            {
                return userValue;
            }
        }
    }
}

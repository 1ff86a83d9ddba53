/*
 * Converts Direction values to and from three doubles (X, Y, Z) and also accepts axis names as
 * strings. Arrays of any other length, and strings that are not axis names, are passed to the base
 * converter.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Provides a type converter to convert direcitons to and from various other representations.
	/// </summary>
	public class DirectionConverter : XmlDoubleValuesConverter<Direction>
	{
		public override System.Collections.Generic.IEnumerable<double> ConvertToDoubles(Direction value)
		{
			return Walk.Over(value.X, value.Y, value.Z);
		}

		public override bool TryConvertFromDoubles(double[] values, out Direction result)
		{
			if (values.Length == 3)
			{
				result = new Direction(values[0], values[1], values[2]);
				return true;
			}
			// Only arrays of exactly three values are handled here; any other length falls through
			// to the base implementation.
			return base.TryConvertFromDoubles(values, out result);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{

			if (value is string)
			{
				// Trimming and upper-casing make the match forgiving, so " -y " matches "-Y" and
				// "x" matches "X". Any string outside the listed names reaches base.ConvertFrom
				// unchanged.
				String s = ((string)value).Trim();
				s = s.ToUpper();
				switch (s)
				{
					case "X":
					case "+X": return Direction.DirX;
					case "-X": return -Direction.DirX;
					case "Y":
					case "+Y": return Direction.DirY;
					case "-Y": return -Direction.DirY;
					case "Z":
					case "+Z": return Direction.DirZ;
					case "-Z": return -Direction.DirZ;
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

}

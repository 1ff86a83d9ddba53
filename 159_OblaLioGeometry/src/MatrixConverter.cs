using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Provides a type converter to convert matrices to and from their sixteen elements, row by row.
	/// </summary>
	public class MatrixConverter : XmlDoubleValuesConverter<Matrix>
	{
		public override IEnumerable<double> ConvertToDoubles(Matrix value)
		{
			return value.ToDouble();
		}

		public override bool TryConvertFromDoubles(double[] values, out Matrix result)
		{
			// Exactly sixteen values are read as the elements; any other count is left to the base
			// converter.
			if (values.Length == 16)
			{
				result = Matrix.Create(values);
				return true;
			}
			return base.TryConvertFromDoubles(values, out result);
		}
	}
}

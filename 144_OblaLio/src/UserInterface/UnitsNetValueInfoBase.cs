/*
 * Shared base for UnitsNet-backed double value infos: empty names, comparison within the
 * subclass's Epsilon, formatting through the subclass's user-unit quantity, and every value valid.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using UnitsNet;

namespace OblaLio.UserInterface
{
	public abstract class UnitsNetValueInfoBase : ValueInfo<double>
	{
		public override string LongName
		{
			get
			{
				return string.Empty;
			}
		}

		public override string ShortName
		{
			get
			{
				return LongName;
			}
		}

		public override int Compare(double valueA, double valueB)
		{
			// Passes the subclass's Epsilon as both tolerance arguments.
			return Accuracy.CompareWithTolerance(valueA, valueB, Epsilon, Epsilon);
		}

		public abstract double Epsilon { get; }

		public override string Format(double value, IUnits units)
		{
			return ConvertToUserQuantity(value).ToString();
		}

		protected abstract IQuantity ConvertToUserQuantity(double value);

		public override bool IsValid(double value)
		{
			return true;
		}

		public abstract bool TryParseQuantity(string valueString, out IQuantity quantity);
	}
}

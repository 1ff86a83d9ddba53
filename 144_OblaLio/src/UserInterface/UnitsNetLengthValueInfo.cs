/*
 * Singleton value info for lengths. Stored values are in metres, and user-facing values use
 * ApolloUnits.LengthResultUnit, whatever the units argument is. ConvertFrom maps user values to
 * metres, and ConvertTo maps metres back through ConvertToUserQuantity. Parsing accepts text with
 * a unit, or a bare number read as the result unit.
 */
using System;
using System.Globalization;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using UnitsNet;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// represents the user-defined information about length
	/// </summary>
	public class UnitsNetLengthValueInfo : UnitsNetValueInfoBase, ISpecialResultsValueInfo
	{
		private static UnitsNetLengthValueInfo instance;

		/// <summary>
		/// `new` hides the base Instance; the object is created on first access.
		/// </summary>
		public static new UnitsNetLengthValueInfo Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UnitsNetLengthValueInfo();
				}
				return instance;
			}
		}

		public override double Epsilon
		{
			get
			{
				return Accuracy.LengthAccuracy;
			}
		}

		public Enum SIUnitType
		{
			get
			{
				return UnitsNet.Units.LengthUnit.Meter;
			}
		}

		public QuantityType QuantityType
		{
			get
			{
				return QuantityType.Length;
			}
		}

		/// <summary>
		/// Example: 0.25 m with millimetres as the result unit gives "250 mm".
		/// </summary>
		public string FormatForEdit(double value, IUnits units)
		{
			var unitSymbol = GetUnitSymbol(units);
			return ConvertTo(value, units) + " " + unitSymbol;
		}

		public string GetUnitSymbol(IUnits units)
		{
			return UnitsNet.Length.GetAbbreviation(ApolloUnits.LengthResultUnit, CultureInfo.CurrentCulture);
		}

		public Enum GetUnitType(IUnits units)
		{
			return ApolloUnits.LengthResultUnit;
		}

		public override double ConvertFrom(double userValue, IUnits units)
		{
			var quantity = UnitsNet.Length.From(userValue, ApolloUnits.LengthResultUnit);
			return quantity.Meters;
		}

		public override double ConvertTo(double systemValue, IUnits units)
		{
			var length = (UnitsNet.Length) ConvertToUserQuantity(systemValue);
			return length.Value;
		}

		protected override IQuantity ConvertToUserQuantity(double value)
		{
			return UnitsNet.Length.FromMeters(value)
			   .ToUnit(ApolloUnits.LengthResultUnit);
		}

		/// <summary>
		/// Text like "12 cm" keeps centimetres in the quantity. A bare "12" fails the unit parse
		/// and becomes 12 in the result unit.
		/// </summary>
		public override bool TryParseQuantity(string valueString, out IQuantity quantity)
		{
			quantity = null;
			UnitsNet.Length length;
			if (!UnitsNet.Length.TryParse(valueString, out length))
			{
				double val;
				if (!double.TryParse(valueString, out val))
				{
					return false;
				}
				length = UnitsNet.Length.From(val, ApolloUnits.LengthResultUnit);
			}
			quantity = length;
			return true;
		}

		/// <summary>
		/// The value comes out in the result unit, not metres. For example, "1 m" with a millimetre
		/// result unit gives 1000, and ConvertFrom turns it back into metres.
		/// </summary>
		public override bool TryParse(string valueString, IUnits units, out double value)
		{
			value = 0d;

			IQuantity quantity;
			if (!TryParseQuantity(valueString, out quantity))
			{
				return false;
			}
			var length = ((UnitsNet.Length) quantity);
			length = length.ToUnit(ApolloUnits.LengthResultUnit);
			value = length.Value;
			return true;
		}
	}
}

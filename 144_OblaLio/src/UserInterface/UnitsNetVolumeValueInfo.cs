/*
 * Singleton value info for volumes, built like the length one. Stored values are in cubic metres
 * and user-facing values are in ApolloUnits.VolumeResultUnit. Unlike the length type, it does not
 * implement ISpecialResultsValueInfo.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation;
using UnitsNet;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// represents the user-defined information about volume
	/// </summary>
	public class UnitsNetVolumeValueInfo : UnitsNetValueInfoBase
	{
		private static UnitsNetVolumeValueInfo instance;

		public static new UnitsNetVolumeValueInfo Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UnitsNetVolumeValueInfo();
				}
				return instance;
			}
		}

		public override double Epsilon
		{
			get
			{
				// The tolerance is LengthAccuracySquared times LengthAccuracy, giving a
				// cubic-scale value that matches the cubic-metre values being compared.
				return Accuracy.LengthAccuracySquared * Accuracy.LengthAccuracy;
			}
		}

		public override double ConvertFrom(double userValue, IUnits units)
		{
			var quantity = UnitsNet.Volume.From(userValue, ApolloUnits.VolumeResultUnit);
			return quantity.CubicMeters;
		}

		public override double ConvertTo(double systemValue, IUnits units)
		{
			var volume = (UnitsNet.Volume) ConvertToUserQuantity(systemValue);
			return volume.Value;
		}

		protected override IQuantity ConvertToUserQuantity(double value)
		{
			return UnitsNet.Volume.FromCubicMeters(value)
				.ToUnit(ApolloUnits.VolumeResultUnit);
		}

		public override bool TryParseQuantity(string valueString, out IQuantity quantity)
		{
			quantity = null;
			UnitsNet.Volume volume;
			if (!UnitsNet.Volume.TryParse(valueString, out volume))
			{
				double val;
				if (!double.TryParse(valueString, out val))
				{
					return false;
				}
				// A bare number such as "5" is read as 5 in the result unit; the QuantityValue
				// cast selects that From overload.
				volume = UnitsNet.Volume.From((QuantityValue) val, ApolloUnits.VolumeResultUnit);
			}
			quantity = volume;
			return true;
		}

		/// <summary>
		/// Returns the value in the result unit, not cubic metres; ConvertFrom converts it back.
		/// </summary>
		public override bool TryParse(string valueString, IUnits units, out double value)
		{
			value = 0d;
			IQuantity quantity;
			if (!TryParseQuantity(valueString, out quantity))
			{
				return false;
			}
			var volume = ((UnitsNet.Volume) quantity);
			volume = volume.ToUnit(ApolloUnits.VolumeResultUnit);
			value = volume.Value;
			return true;
		}
	}
}

/*
 * Checks numeric form parameters. A failed check throws FormatException with a localized message,
 * so callers either get a result back or an exception. Lengths are checked only against zero.
 * Angles are checked against a minimum and a maximum, each of which can be inclusive or exclusive.
 * Messages show values formatted in the default units through the two format helpers at the
 * bottom.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Geometry;
	using OblaLio.Numeric;
	using OblaLio.Properties;
	using System;

	internal static class FormValidationHelper
	{
		public enum ComparisonType
		{
			Inclusive,
			Exclusive
		}

		public enum LengthCompareType
		{
			GreaterThanZero,
			GreaterThanOrEqualToZero
		}

		/// <summary>
		/// Returns true whenever it does not throw, and a compareType outside the two cases also
		/// passes. With GreaterThanZero a value of 0 throws. GreaterThanOrEqualToZero accepts 0 and
		/// throws only for values Accuracy judges negative.
		/// </summary>
		public static bool ValidateLength( double value, LengthCompareType compareType )
		{
			switch ( compareType )
			{
				case LengthCompareType.GreaterThanZero:
					if ( !Accuracy.LengthIsPositive( value ) )
						throw new FormatException( String.Format( Resources.InvalidValueSmallerThanMinimum, FormatLength( value ) ) );
					break;

				case LengthCompareType.GreaterThanOrEqualToZero:
					if ( Accuracy.LengthIsNegative( value ) )
						throw new FormatException( String.Format( Resources.InvalidValueSmallerThanMinimum, FormatLength( value ) ) );
					break;
			}
			return true;
		}

		/// <summary>
		/// Checks the minimum first and then the maximum. An undefined ComparisonType value returns
		/// false without throwing. Example: with min 0 Exclusive and max π Inclusive, a value of 0
		/// throws and π passes.
		/// </summary>
		public static bool ValidateAngle( double value, double min, ComparisonType minComparison, double max, ComparisonType maxComparison )
		{
			switch ( minComparison )
			{
				case ComparisonType.Inclusive:
					// In inclusive mode only values that compare below min fail, so a value equal
					// to min passes.
					if ( Accuracy.CompareAngle( value, min ) < 0 )
						throw new FormatException( String.Format( Resources.InvalidValueSmallerThanMinimum, FormatAngle( min ) ) );
					break;

				case ComparisonType.Exclusive:
					if ( Accuracy.CompareAngle( value, min ) <= 0 )
						throw new FormatException( String.Format( Resources.InvalidValueSmallerThanOrEqualToMinimum, FormatAngle( min ) ) );
					break;

				default:
					return false;
			}

			switch ( maxComparison )
			{
				case ComparisonType.Inclusive:
					if ( Accuracy.CompareAngle( value, max ) > 0 )
						throw new FormatException( String.Format( Resources.InvalidValueLargerThanMaximum, FormatAngle( max ) ) );
					break;

				case ComparisonType.Exclusive:
					if ( Accuracy.CompareAngle( value, max ) >= 0 )
						throw new FormatException( String.Format( Resources.InvalidValueLargerThanOrEqualToMaximum, FormatAngle( max ) ) );
					break;

				default:
					return false;
			}

			return true;
		}

		private static string FormatLength( double value )
		{
			return Length.Format( value, Units.Default, false );
		}

		/// <summary>
		/// Public, unlike FormatLength. Uses the default units' angular precision, trailing-zero
		/// setting and angular units.
		/// </summary>
		public static string FormatAngle( double value )
		{
			return Angle.Format( value, Units.Default.LengthProperties.AngularPrecision, Units.Default.LengthProperties.AngularTrailingZeros, Units.Default.AngularUnits );
		}
	}
}

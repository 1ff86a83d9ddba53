using System;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Helpers
{
	/// <summary>
	/// Provides helper methods in the OblaLio.Api.V23.Scripting.Helpers namespace.
	/// </summary>
	public static class Units
	{
		//
		// LENGTH
		//
		#region LENGTH
		/// <summary>
		/// Converts a value to an equivalent value in nanometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double NM(double inValue)
		{
			// The factor is read from the active document on every call, so results follow the
			// document's current unit settings. GetDocumentUnits throws when no design is open or
			// its units are undefined.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square nanometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double NM2(double inValue)
		{
			// Area scales by the square of the length factor: with a factor of 1e-9 per nanometer,
			// 2 nm² becomes 2e-18.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubed nanometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double NM3(double inValue)
		{
			// Volume scales by the cube of the length factor; each factor lookup repeats the
			// document query, so the three calls must stay on the same unit type.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in micrometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double UM(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square micrometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double UM2(double inValue)
		{
			// Square of the micrometer factor: with 1e-6, 5 µm² becomes 5e-12.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic micrometers.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double UM3(double inValue)
		{
			// Cube of the micrometer factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
		}

		/// <summary>
		/// Converts a value to an equivalent value in millimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double MM(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square millimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double MM2(double inValue)
		{
			// Square of the millimeter factor: with 0.001, 100 mm² becomes 1e-4.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubed millimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double MM3(double inValue)
		{
			// Cube of the millimeter factor: with 0.001, 1000 mm³ becomes 1e-6.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in centimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double CM(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square centimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double CM2(double inValue)
		{
			// Square of the centimeter factor: with 0.01, 1 cm² becomes 1e-4.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic centimeters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double CM3(double inValue)
		{
			// Cube of the centimeter factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in meters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double M(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square meters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double M2(double inValue)
		{
			// Square of the meter factor; equals the input when the modeler length unit is the
			// meter.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic meters.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double M3(double inValue)
		{
			// Cube of the meter factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
		}

		/// <summary>
		/// Converts a value to an equivalent value in MIL (one thousandth of an inch).
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double MIL(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square MIL areas (one thousandth of an inch).
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double MIL2(double inValue)
		{
			// Square of the mil factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic MIL volumes (one thousandth of an inch).
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double MIL3(double inValue)
		{
			// Cube of the mil factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Mil);
		}

		/// <summary>
		/// Converts a value to an equivalent value in inches.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double IN(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square inches.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double IN2(double inValue)
		{
			// Square of the inch factor: with 0.0254, 1 in² becomes 0.00064516.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic inches.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double IN3(double inValue)
		{
			// Cube of the inch factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
		}

		/// <summary>
		/// Converts a value to an equivalent value in feet.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Length)]
		public static double FT(double inValue)
		{
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
		}

		/// <summary>
		/// Converts a value to an equivalent value in square foot.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Area)]
		public static double FT2(double inValue)
		{
			// Square of the foot factor: with 0.3048, 1 ft² becomes about 0.0929.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
		}

		/// <summary>
		/// Converts a value to an equivalent value in cubic feet.
		/// </summary>
		/// <param name="inValue">The measurement value to convert.
		/// </param><returns>The converted value.</returns>
		[ScriptValueType(ScriptValueType.Volume)]
		public static double FT3(double inValue)
		{
			// Cube of the foot factor.
			return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
		}

		/// <summary>
		/// Length only; no area or volume forms exist for kilometers or miles.
		/// </summary>
		[ScriptValueType(ScriptValueType.Length)]
		[ScriptIntellisenseUsage(UsageFilter.PublicOnly)]
		public static double KM(double inValue) => inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Kilometer);

		[ScriptValueType(ScriptValueType.Length)]
		[ScriptIntellisenseUsage(UsageFilter.PublicOnly)]
		public static double MI(double inValue) => inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.StatuteMile);
		
		//
		// ANGLE
		//
		#endregion

		#region ANGLE

		/// <summary>
		/// Returns the specified angle in radians.
		/// </summary>
		/// <param name="inValue">The angle to convert.
		/// </param><returns>The specified angle in radians.</returns>
		[ScriptValueType(ScriptValueType.Angle)]
		public static double RAD(double inValue)
		{
			// Radians are the angle unit returned by DEG, so the value passes through unchanged.
			return inValue;
		}

		/// <summary>
		/// Converts the specified angle from degrees to radians.
		/// </summary>
		/// <param name="invalue">The angle, in degrees, to convert.
		/// </param><returns>The value of the specified angle in radians.</returns>
		[ScriptValueType(ScriptValueType.Angle)]
		public static double DEG(double invalue)
		{
			// Degrees to radians: 180 becomes π, 90 becomes about 1.5708.
			return invalue * Math.PI / 180.0;
		}

		//
		// GENERIC
		//
		#endregion

		#region GENERIC

		[ScriptValueType(ScriptValueType.Percentage)]
		public static double PERCENT(double invalue)
		{
			// Percent to fraction: 50 becomes 0.5. The divisor is an int but the dividend is
			// double, so this is floating-point division.
			return invalue / 100;
		}

		#endregion
	};
}

/*
 * A rotatable rectangular form shape sized by MajorRadius and MinorRadius, with fixed defaults and
 * checks that both lengths are positive. SmtFormShapeDoubleRectangle derives from it and reaches
 * its Parameters, defaults and Validate through base.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.SheetMetal;
	using System.Drawing;

	internal class SmtFormShapeRectangle : SmtFormShapeBase
	{
		public SmtFormShapeRectangle( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.Rectangle; }
		}

		protected override string InternalName
		{
			get { return "Rectangle"; }
		}

		public override SheetMetalFormParameterType Parameters
		{
			get { return SheetMetalFormParameterType.MajorRadius | SheetMetalFormParameterType.MinorRadius; }
		}

		public override bool CanRotate
		{
			get { return true; }
		}

		/// <summary>
		/// Returns 0.015 and 0.005 regardless of thickness; the derived double rectangle replaces
		/// both values.
		/// </summary>
		public override bool TryGetDefaultParameterValue( SheetMetalFormParameterType parameter, double thickness, out double value )
		{
			switch ( parameter )
			{
				case SheetMetalFormParameterType.MajorRadius:
					value = 0.015;
					return true;

				case SheetMetalFormParameterType.MinorRadius:
					value = 0.005;
					return true;
			}

			return base.TryGetDefaultParameterValue( parameter, thickness, out value );
		}

		/// <summary>
		/// A non-positive radius throws FormatException from ValidateLength. The double rectangle's
		/// Spacing check also ends up here before the base check.
		/// </summary>
		public override bool Validate( SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness )
		{
			if ( paramType == SheetMetalFormParameterType.MajorRadius )
			{
				if ( !FormValidationHelper.ValidateLength( value, FormValidationHelper.LengthCompareType.GreaterThanZero ) )
					return false;
			}
			if ( paramType == SheetMetalFormParameterType.MinorRadius )
			{
				if ( !FormValidationHelper.ValidateLength( value, FormValidationHelper.LengthCompareType.GreaterThanZero ) )
					return false;
			}

			return base.Validate( paramType, value, allValues, thickness );
		}
	}
}

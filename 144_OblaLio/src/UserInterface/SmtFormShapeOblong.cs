/*
 * A rotatable oblong form shape sized by MajorRadius and MinorRadius. Both radii have fixed
 * defaults and must be positive, and other parameters fall through to SmtFormShapeBase.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.SheetMetal;
	using System.Drawing;

	internal class SmtFormShapeOblong : SmtFormShapeBase
	{
		public SmtFormShapeOblong( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.Oblong; }
		}

		protected override string InternalName
		{
			get { return "Oblong"; }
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
		/// The defaults 0.015 and 0.005 ignore the thickness argument.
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
		/// A non-positive radius makes ValidateLength throw FormatException; otherwise the base
		/// check decides.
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

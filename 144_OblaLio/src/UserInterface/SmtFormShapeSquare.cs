/*
 * A rotatable square form shape with one Size parameter. Size defaults to 0.005 regardless of
 * thickness and is checked to be positive before the base validation runs.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.SheetMetal;
	using System.Drawing;

	internal class SmtFormShapeSquare : SmtFormShapeBase
	{
		public SmtFormShapeSquare( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.Square; }
		}

		protected override string InternalName
		{
			get { return "Square"; }
		}

		public override SheetMetalFormParameterType Parameters
		{
			get { return SheetMetalFormParameterType.Size; }
		}

		public override bool CanRotate
		{
			get { return true; }
		}

		public override bool TryGetDefaultParameterValue( SheetMetalFormParameterType parameter, double thickness, out double value )
		{
			if ( parameter == SheetMetalFormParameterType.Size )
			{
				value = 0.005;
				return true;
			}

			return base.TryGetDefaultParameterValue( parameter, thickness, out value );
		}

		/// <summary>
		/// A non-positive Size throws FormatException from ValidateLength; other parameters go to
		/// the base.
		/// </summary>
		public override bool Validate( SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness )
		{
			if ( paramType == SheetMetalFormParameterType.Size )
			{
				if ( !FormValidationHelper.ValidateLength( value, FormValidationHelper.LengthCompareType.GreaterThanZero ) )
					return false;
			}

			return base.Validate( paramType, value, allValues, thickness );
		}
	}
}

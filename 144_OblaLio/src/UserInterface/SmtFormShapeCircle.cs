/*
 * Describes the circular form shape: which parameter a circle offers for each form type, which
 * parameter bits are allowed, its defaults and its validation. Radius and Mark get a fixed default
 * and must be positive, and all other parameters defer to SmtFormShapeBase. Circles cannot be
 * rotated.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.SheetMetal;
	using System.Drawing;

	internal class SmtFormShapeCircle : SmtFormShapeBase
	{
		public SmtFormShapeCircle( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.Circle; }
		}

		protected override string InternalName
		{
			get { return "Circle"; }
		}

		/// <summary>
		/// Emboss, louver, dimple and bead size the circle by Radius. Still has no parameter, and
		/// every other form type uses Mark.
		/// </summary>
		public override SheetMetalFormParameterType Parameters
		{
			get
			{
				switch ( this.Group.FormType )
				{
					case SheetMetalFormType.Emboss:
					case SheetMetalFormType.Louver:
					case SheetMetalFormType.Dimple:
					case SheetMetalFormType.Bead:
						return SheetMetalFormParameterType.Radius;

					case SheetMetalFormType.Still:
						return SheetMetalFormParameterType.None;

					default:
						return SheetMetalFormParameterType.Mark;
				}
			}
		}

		public override bool CanRotate
		{
			get { return false; }
		}

		public override SheetMetalFormParameterType AllowedParameterMask
		{
            get
            {
                // For bend, both bend-relief types and bead, every parameter bit is allowed. Emboss,
                // louver and dimple use the base mask with Radius added. All other form types use
                // the base mask.
                if (this.Group.FormType == SheetMetalFormType.Bend || 
                    this.Group.FormType == SheetMetalFormType.LowerBendRelief ||
                    this.Group.FormType == SheetMetalFormType.UpperBendRelief ||
                    this.Group.FormType == SheetMetalFormType.Bead)
                    return unchecked( (SheetMetalFormParameterType)~0 );

                if (this.Group.FormType == SheetMetalFormType.Emboss ||
                    this.Group.FormType == SheetMetalFormType.Louver ||
                    this.Group.FormType == SheetMetalFormType.Dimple)
                    return base.AllowedParameterMask | SheetMetalFormParameterType.Radius;

                return base.AllowedParameterMask;
            }
		}

		/// <summary>
		/// Radius and Mark both default to 0.005 whatever the thickness; other parameters come from
		/// the base.
		/// </summary>
		public override bool TryGetDefaultParameterValue( SheetMetalFormParameterType parameter, double thickness, out double value )
		{
			if ( parameter == SheetMetalFormParameterType.Radius || parameter == SheetMetalFormParameterType.Mark )
			{
				value = 0.005;
				return true;
			}

			return base.TryGetDefaultParameterValue( parameter, thickness, out value );
		}

		/// <summary>
		/// A non-positive Radius or Mark makes ValidateLength throw FormatException, so the error
		/// reaches the caller as an exception. Other parameters, and positive values, go on to the
		/// base check.
		/// </summary>
		public override bool Validate( SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness )
		{
			if ( paramType == SheetMetalFormParameterType.Radius || paramType == SheetMetalFormParameterType.Mark )
			{
				if ( !FormValidationHelper.ValidateLength( value, FormValidationHelper.LengthCompareType.GreaterThanZero ) )
					return false;
			}

			return base.Validate( paramType, value, allValues, thickness );
		}
	}
}

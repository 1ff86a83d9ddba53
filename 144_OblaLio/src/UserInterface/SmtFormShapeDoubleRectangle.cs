/*
 * A double-rectangle form shape that builds on the rectangle shape. It adds a Spacing parameter,
 * its own defaults, and curve creation that merges several parts. Validation checks Spacing here,
 * then chains through the rectangle's checks of the two radii to the base class.
 */
namespace OblaLio.UserInterface
{
	using System.Collections.Generic;
	using OblaLio.Commands.SheetMetal;
	using OblaLio.Geometry;
	using OblaLio.SheetMetal;
	using System.Drawing;

	internal class SmtFormShapeDoubleRectangle : SmtFormShapeRectangle
	{
		public SmtFormShapeDoubleRectangle( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.DoubleRectangle; }
		}

		protected override string InternalName
		{
			get { return "DoubleRectangle"; }
		}

		public override SheetMetalFormParameterType Parameters
		{
			get { return base.Parameters | SheetMetalFormParameterType.Spacing; }
		}

		/// <summary>
		/// MajorRadius defaults to 0.01 here instead of the rectangle's 0.015. MinorRadius and
		/// Spacing both equal the sheet thickness, so a thickness of 0.002 gives 0.002 for each.
		/// </summary>
		public override bool TryGetDefaultParameterValue( SheetMetalFormParameterType parameter, double thickness, out double value )
		{
			switch ( parameter )
			{
				case SheetMetalFormParameterType.MajorRadius:
					value = 0.01;
					return true;

				case SheetMetalFormParameterType.MinorRadius:
					value = thickness;
					return true;

				case SheetMetalFormParameterType.Spacing:
					value = thickness;
					return true;
			}

			return base.TryGetDefaultParameterValue( parameter, thickness, out value );
		}

		/// <summary>
		/// Flattens the segments from FormShapeFactory into one list in the order returned, so
		/// callers see a single curve collection.
		/// </summary>
		public override ICollection<ITrimmedCurve> CreateCurves( SheetMetalObjectParameterList<SheetMetalFormParameterType> parameters, double scaleToOcc )
		{
			List<ITrimmedCurve> result = new List<ITrimmedCurve>();

			foreach ( ICollection<ITrimmedCurve> shapeSegment in FormShapeFactory.CreateMultipartShape( this.Group.FormType, this.Shape, parameters, scaleToOcc ) )
				result.AddRange( shapeSegment );

			return result;
		}

		/// <summary>
		/// Spacing must be positive. Any other parameter skips this check and goes to
		/// SmtFormShapeRectangle.Validate.
		/// </summary>
		public override bool Validate( SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness )
		{
			if ( paramType == SheetMetalFormParameterType.Spacing )
			{
				if ( !FormValidationHelper.ValidateLength( value, FormValidationHelper.LengthCompareType.GreaterThanZero ) )
					return false;
			}

			return base.Validate( paramType, value, allValues, thickness );
		}
	}
}

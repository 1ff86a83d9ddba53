/*
 * Marks a form shape as user defined. It exposes no parameters, reports UserDefined as true and
 * cannot be rotated, leaving defaults, validation and curves to SmtFormShapeBase.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Commands.SheetMetal;
	using OblaLio.Geometry;
	using OblaLio.SheetMetal;
	using System.Drawing;
	using System.Windows.Forms;

	internal class SmtFormShapeUserDefined : SmtFormShapeBase
	{
		public SmtFormShapeUserDefined( SmtFormGroup group, Image smallImage, Image largeImage, params Image[] dimensionDiagrams )
			: base( group, smallImage, largeImage, dimensionDiagrams )
		{
		}

		protected override SheetMetalFormShape Shape
		{
			get { return SheetMetalFormShape.UserDefined; }
		}

		protected override string InternalName
		{
			get { return "UserDefined"; }
		}

		public override SheetMetalFormParameterType Parameters
		{
			get { return SheetMetalFormParameterType.None; }
		}

		public override bool UserDefined
		{
			get { return true; }
		}

		public override bool CanRotate
		{
			get { return false; }
		}
	}
}

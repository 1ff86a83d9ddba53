/*
 * Defines a dimension that shows a fixed value given at construction. It draws no dimension line
 * and cannot be re-anchored, and it takes its value info from the boundary-condition type's Value
 * property.
 */
namespace OblaLio.UserInterface
{
	internal class SpecialResultsDimension : UIDimension
	{
		private readonly double value;
		private readonly BoundaryConditionType bcType;

		public SpecialResultsDimension(UIObject parent, IUIDimensionGeometry geometry, BoundaryConditionType bcType, double value)
			: base(parent, geometry, false)
		{
			this.bcType = bcType;
			this.value = value;
			Initialize();
		}

		public override bool DrawDimensionLine => false;
		public override bool AllowReanchoring => false;
		public override double Value => value;
		public override Numeric.ValueInfo ValueInfo => SpecialResultsModule.GetValueInfoForBCType(bcType, BcProperty.Value);

	}
}

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Read-only on-screen value for a boundary condition; no dimension line is drawn and it cannot
	/// be reanchored.
	/// </summary>
	internal class SpecialResultsDimension : UIDimension
	{
		private readonly double value;
		private readonly BoundaryConditionType bcType;

		public override bool DrawDimensionLine => false;
		public override bool AllowReanchoring => false;
		public override double Value => value;
		public override Numeric.ValueInfo ValueInfo => SpecialResultsModule.GetValueInfoForBCType(bcType, BcProperty.Value);

	}
}

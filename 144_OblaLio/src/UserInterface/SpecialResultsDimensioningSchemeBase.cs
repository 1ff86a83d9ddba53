/*
 * Base class for special-results dimensioning schemes. It stores the boundary-condition type
 * passed in and exposes it read-only, along with an edit result that only subclasses can set.
 */
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Numeric ;

namespace OblaLio.UserInterface
{
	internal class SpecialResultsDimensioningSchemeBase : DimensioningScheme
	{
		protected BoundaryConditionType dimensionSchemeType;

		public BoundaryConditionType DimensionSchemeType => dimensionSchemeType;
		public SnapEditFormResult EditResult { get; protected set; }

		public SpecialResultsDimensioningSchemeBase(RootUIObject rootObject, BoundaryConditionType dimensionSchemeType) : base(rootObject)
		{
			this.dimensionSchemeType = dimensionSchemeType;
		}
	}
}

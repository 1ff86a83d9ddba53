using OblaLio.Api.V23;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using Line = OblaLio.Api.V23.Geometry.Line;
using Keys = System.Windows.Forms.Keys;

namespace OblaLio.UserInterface
{
	internal class AmiSizeControlDimension : UIDimension
	{
		/// <summary>
		/// Always draws single-ended dimension lines of a fixed 50-pixel length.
		/// </summary>
		public AmiSizeControlDimension(UIObject parent, IUIDimensionGeometry dimensionGeometry) : base(parent, true, dimensionGeometry, true)
		{
			DimensionAppearance.SingleEndedDimensionLinePixelLength = 50;
		}

		/// <summary>
		/// Returns false so that the dimension cannot be moved to a different anchor.
		/// </summary>
		public override bool AllowReanchoring
		{
			get { return false; }
		}
	}
}

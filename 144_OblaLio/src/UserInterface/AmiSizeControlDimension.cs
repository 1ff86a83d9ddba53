using OblaLio.Core;
using OblaLio.Geometry;
using Line = OblaLio.Api.V231.Geometry.Line;
using Keys = System.Windows.Forms.Keys;
using SelectionMode = OblaLio.UserInterface.Tools.SelectionMode;
using TextDisplayStyle = OblaLio.UserInterface.Settings.GraphicsSettings.TextDisplayStyle;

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

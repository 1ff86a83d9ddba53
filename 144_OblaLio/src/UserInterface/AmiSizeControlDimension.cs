using OblaLio.Api.V23;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Graphics;
using Melmedex.Graphics.SessionConnection;
using OblaLio.Api.V23.Geometry;
using OblaLio.UserInterface.InteractionContexts;
using OblaLio.Api.V23.Modeler;
using Line = OblaLio.Api.V23.Geometry.Line;
using Melmedex.ACT.Core;
using OblaLio.Api.V23.Modeler.Structure;
using OblaLio.Explorer;
using OblaLio.Api.V23.Connect;
using Melmedex.Graphics;
using OblaLio.Explorer.Interfaces;
using OblaLio.UserInterface.Commands;
using OblaLio.UserInterface.MenuLayout;
using OblaLio.UserInterface.Mouse;
using OblaLio.UserInterface.Options.Preferences;
using OblaLio.UserInterface.Tools;
using OblaLio.Utilities;
using OblaLio.Api.V23.Interfaces;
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

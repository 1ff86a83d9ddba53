/*
 * Holds render state for one beam. SetColors derives the fill, shaded, wire and optional mesh
 * colours from a single base colour, and the properties expose the display and flags.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class RenderBeamItem
	{
		internal RenderPartItem item;

		internal IBeam beam;

		internal IBeam beamMaster;

		internal Color color;

		internal Color shadedColor;

		internal Color wireColor;

		internal BeamDisplay display;

		internal bool visible;

		internal bool isSketchCurve;

		internal bool showAmiMesh;

		internal Color meshColor1;

		internal Color meshColor2;

		public BeamDisplay Display
		{
			get
			{
				return this.display;
			}
		}

		public bool IsVisible
		{
			get
			{
				return this.visible;
			}
		}

		public bool IsSketchCurve
		{
			get
			{
				return this.isSketchCurve;
			}
		}

		/// <summary>
		/// An empty colour becomes black, and dim divides saturation by GraphicsScene.desaturate.
		/// The shaded colour is the result at alpha 70. The wire colour is opaque and either keeps
		/// that hue or comes from the inverted original ARGB rotated by 180 degrees. When
		/// showAmiMesh is set, the mesh colours are light 0.85 and 0.15 variants of whichever HLS
		/// value was last computed.
		/// </summary>
		internal void SetColors(Color color, bool dim, bool adjustWireColor)
		{
			if (color.IsEmpty)
			{
				color = Color.Black;
			}
			ColorHls colorHls = (ColorHls)color;
			if (dim)
			{
				colorHls.Saturation /= OblaLio.UserInterface.GraphicsScene.desaturate;
			}
			this.color = (Color)colorHls;
			this.shadedColor = Color.FromArgb(70, (Color)colorHls);
			if (adjustWireColor)
			{
				Color color2 = Color.FromArgb(~color.ToArgb());
				colorHls = (ColorHls)Color.FromArgb(255, color2);
				colorHls.Hue += 180f;
			}
			this.wireColor = Color.FromArgb(255, (Color)colorHls);
			if (this.showAmiMesh)
			{
				colorHls.Light = 0.85f;
				this.meshColor1 = (Color)colorHls;
				colorHls.Light = 0.15f;
				this.meshColor2 = (Color)colorHls;
			}
		}
	}
}

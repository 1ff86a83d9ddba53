/*
 * Holds body displays, transforms and two colors; SetColors uses the given color's RGB at alpha 90
 * for fill and opaque black for edges.
 */
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class LoftGraphics
	{
		public void SetColors(Color color)
		{
			this.FillColor = ColorValue.FromArgb(90, (int)color.R, (int)color.G, (int)color.B);
			this.EdgeColor = ColorValue.FromArgb(255, 0, 0, 0);
		}

		public BodyDisplayTmp[] Displays;
		public Matrix[] Transforms;
		public ColorValue FillColor;
		public ColorValue EdgeColor;
	}
}

/*
 * Wraps a HiddenLinePoly, forwarding visibility, points and layer while supplying its own colour
 * in place of the wrapped empty one.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class HiddenLinePolyColored : IRenderingPoly
	{
		private HiddenLinePoly poly;

		private Color color;

		public bool IsVisible => poly.IsVisible;

		public Visibility Visibility => poly.Visibility;

		public Color Color => color;

		public Point3D[] Poly => poly.Poly;

		public ILayer Layer => poly.Layer;

		internal HiddenLinePolyColored(HiddenLinePoly poly, Color color)
		{
			this.poly = poly;
			this.color = color;
		}
	}
}

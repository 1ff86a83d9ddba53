/*
 * Wraps a HiddenLineCurve and forwards visibility, curve and layer to it, replacing only its empty
 * colour with the given one.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class HiddenLineCurveColored : IRenderingCurve
	{
		private HiddenLineCurve curve;

		private Color color;

		public bool IsVisible => curve.IsVisible;

		public Visibility Visibility => curve.Visibility;

		public Color Color => color;

		public ITrimmedCurve Curve => curve.Curve;

		public ILayer Layer => curve.Layer;

		internal HiddenLineCurveColored(HiddenLineCurve curve, Color color)
		{
			this.curve = curve;
			this.color = color;
		}
	}
}

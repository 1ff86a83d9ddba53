/*
 * Holds a fixed visibility, color and trimmed curve for rendering and exposes them through
 * IRenderingCurve. It reports no layer.
 */
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public class AreaCrossSectionCurve : IRenderingCurve
	{
		private readonly Visibility visibility;
		private readonly Color color;
		private readonly ITrimmedCurve curve;

		public AreaCrossSectionCurve(Visibility visibility, Color color, ITrimmedCurve curve)
		{
			this.visibility = visibility;
			this.color = color;
			this.curve = curve;
		}

		public bool IsVisible
		{
			// Depends on the enum's order: any Visibility value numerically below NeverVisible
			// counts as visible, and NeverVisible or anything above it does not.
			get { return this.visibility < Visibility.NeverVisible; }
		}

		public Visibility Visibility
		{
			get { return this.visibility; }
		}

		public Color Color
		{
			get { return this.color; }
		}

		public ITrimmedCurve Curve
		{
			get { return curve; }
		}

		public ILayer Layer
		{
			get { return null; }
		}
	}
}

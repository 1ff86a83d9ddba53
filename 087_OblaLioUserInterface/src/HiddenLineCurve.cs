/*
 * Immutable record of a curve with its visibility class, layer and an internal index, exposed
 * through IRenderingCurve with no colour of its own.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class HiddenLineCurve : IRenderingCurve
	{
		private Visibility visibility;

		private ITrimmedCurve curve;

		internal int index;

		private ILayer layer;

		/// <summary>
		/// Relies on enum order: every value numerically below HiddenRegular counts as visible.
		/// </summary>
		public bool IsVisible => visibility < Visibility.HiddenRegular;

		public Visibility Visibility => visibility;

		public Color Color => Color.Empty;

		public ITrimmedCurve Curve => curve;

		public ILayer Layer => layer;

		internal HiddenLineCurve(Visibility visibility, int index, ITrimmedCurve curve, ILayer layer)
		{
			this.visibility = visibility;
			this.curve = curve;
			this.index = index;
			this.layer = layer;
		}
	}
}

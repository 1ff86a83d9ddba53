/*
 * Immutable record of a point polyline with its visibility class, layer and internal index,
 * exposed through IRenderingPoly with an empty colour.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class HiddenLinePoly : IRenderingPoly
	{
		private Visibility visibility;

		private Point3D[] poly;

		private ILayer layer;

		internal int index;

		/// <summary>
		/// Visible means numerically below HiddenRegular in the Visibility enum.
		/// </summary>
		public bool IsVisible => visibility < Visibility.HiddenRegular;

		public Visibility Visibility => visibility;

		public Color Color => Color.Empty;

		public Point3D[] Poly => poly;

		public ILayer Layer => layer;

		internal HiddenLinePoly(Visibility visibility, int index, Point3D[] poly, ILayer layer)
		{
			this.visibility = visibility;
			this.poly = poly;
			this.index = index;
			this.layer = layer;
		}
	}
}

/*
 * Holds a trimmed curve alongside a point polyline as a plain pair for rendering code.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public class BodyRenderingHelper
	{
		internal ITrimmedCurve curve;

		internal Point3D[] poly;

		public BodyRenderingHelper(ITrimmedCurve curve, Point3D[] poly)
		{
			this.curve = curve;
			this.poly = poly;
		}
	}
}

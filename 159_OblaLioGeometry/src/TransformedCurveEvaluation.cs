/*
 * Wraps an evaluation taken on a master curve and maps its point, tangent and derivatives through
 * a matrix. The parameter is returned unchanged from the master.
 */
namespace OblaLio.Geometry
{
	public sealed class TransformedCurveEvaluation : ICurveEvaluation
	{
		private readonly ICurveEvaluation master;
		private readonly Matrix trans;

		public TransformedCurveEvaluation(ICurveEvaluation master, Matrix trans)
		{
			this.master = master;
			this.trans = trans;
		}

		public double Param => master.Param;

		public Point3D Point => trans * master.Point;

		public Direction Tangent => trans * master.Tangent;

		public Vector Derivative => trans * master.Derivative;

		public Vector Derivative2 => trans * master.Derivative2;

		public double Curvature
		{
			get
			{
				double c = master.Curvature;
				// Curvature is the inverse of the radius, so the radius 1/c is converted by trans
				// and then inverted again. For example, c = 0.5 gives radius 2; if trans * 2.0
				// yields 4, the result is 0.25. Zero curvature stays zero, which avoids dividing
				// by zero.
				return c == 0 ? 0 : 1.0 / (trans * (1.0 / c));
			}
		}
	}
}

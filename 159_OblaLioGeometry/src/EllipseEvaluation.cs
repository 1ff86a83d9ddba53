using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Represents the evaluation of a point at a specified parameter along an <see cref="T:OblaLio.Geometry.Ellipse" />.
	/// </summary>
	public sealed class EllipseEvaluation : ICurveEvaluation
	{
		private readonly IEllipse ellipse;

		private readonly double t;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Param" />
		public double Param => t;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Point" />
		public Point3D Point => ellipse.Origin + ellipse.MajorRadius * Math.Cos(t) * ellipse.DirX + ellipse.MinorRadius * Math.Sin(t) * ellipse.DirY;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Tangent" />
		public Direction Tangent => (ellipse.MinorRadius * Math.Cos(t) * ellipse.DirY - ellipse.MajorRadius * Math.Sin(t) * ellipse.DirX).Direction;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Derivative" />
		public Vector Derivative => ellipse.MinorRadius * Math.Cos(t) * ellipse.DirY - ellipse.MajorRadius * Math.Sin(t) * ellipse.DirX;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Derivative2" />
		public Vector Derivative2 => -ellipse.MajorRadius * Math.Cos(t) * ellipse.DirX - ellipse.MinorRadius * Math.Sin(t) * ellipse.DirY;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Curvature" />
		public double Curvature => ellipse.MajorRadius * ellipse.MinorRadius / Math.Pow(Derivative.MagnitudeSquared, 1.5);

		/// <summary>
		/// Gets the associated ellipse.
		/// </summary>
		public IEllipse Ellipse => ellipse;

		/// <summary>
		/// Creates a new <see cref="T:OblaLio.Geometry.EllipseEvaluation" />.
		/// </summary>
		/// <param name="ellipse">Associated <see cref="T:OblaLio.Geometry.Ellipse" />.</param>
		/// <param name="t">Evaluation parameter.</param>
		public EllipseEvaluation(IEllipse ellipse, double t)
		{
			this.ellipse = ellipse;
			this.t = t;
		}

		/// <inheritdoc cref="M:OblaLio.Geometry.ICurveEvaluation.EqualForms(System.Nullable{OblaLio.Geometry.CurveEvaluation}@)" />
		public static bool EqualForms(EllipseEvaluation? first, EllipseEvaluation? second)
		{
			if (first == null || second == null)
			{
				return false;
			}
			if (first.Equals(second))
			{
				return true;
			}
			// Equal parameters on ellipses comparing Equal count as the same evaluation even for
			// different objects.
			if (Accuracy.EqualDoubles(first.Param, second.Param) && first.Ellipse.CompareGeometry(second.ellipse) == GeometryComparison.Equal)
			{
				return true;
			}
			return false;
		}
	}
}

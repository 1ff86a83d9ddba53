namespace OblaLio.Geometry
{
	/// <summary>
	/// Represents the evaluation of a point at a specified parameter along a <see cref="T:OblaLio.Geometry.Line" />.
	/// </summary>
	public sealed class LineEvaluation : ICurveEvaluation
	{
		private readonly Point3D point;

		/// <summary>
		/// Only set by the line-and-parameter constructor; the other leaves it null.
		/// </summary>
		private readonly Line line;

		private readonly double t;

		private readonly Direction direction;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Param" />
		public double Param => t;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Point" />
		public Point3D Point => point;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Tangent" />
		public Direction Tangent => direction;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Derivative" />
		public Vector Derivative => direction.UnitVector;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Derivative2" />
		public Vector Derivative2 => Vector.Zero;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurveEvaluation.Curvature" />
		public double Curvature => 0.0;

		/// <summary>
		/// Gets the associated line.
		/// </summary>
		public ILine Line => line;

		/// <summary>
		/// Creates a new <see cref="T:OblaLio.Geometry.LineEvaluation" />.
		/// </summary>
		/// <param name="origin">The origin.</param>
		/// <param name="t">The evaluation parameter.</param>
		/// <param name="direction">The direction.</param>
		public LineEvaluation(Point3D origin, double t, Direction direction)
		{
			// Point and direction are computed here; this constructor never sets line.
			point = origin + t * direction;
			this.t = t;
			this.direction = direction;
		}

		/// <summary>
		/// Creates a new <see cref="T:OblaLio.Geometry.LineEvaluation" />
		/// </summary>
		/// <param name="line">Associated <see cref="T:OblaLio.Geometry.Line" />.</param>
		/// <param name="param">Associated <see cref="T:OblaLio.Geometry.Line" /> parameter.</param>
		public LineEvaluation(Line line, double param)
		{
			this.line = line;
			t = param;
			direction = line.Direction;
			point = line.Origin + param * direction;
		}

		/// <inheritdoc cref="M:OblaLio.Geometry.ICurveEvaluation.EqualForms(System.Nullable{OblaLio.Geometry.CurveEvaluation}@)" />
		public static bool EqualForms(LineEvaluation? first, LineEvaluation? second)
		{
			if (first == null || second == null)
			{
				return false;
			}
			if (first.Equals(second))
			{
				return true;
			}
			// Compares the evaluated point and direction, which both constructors set.
			if (Accuracy.EqualDoubles(first.Param, second.Param) && Accuracy.EqualDoubles(first.Curvature, second.Curvature) && first.Point == second.Point && first.Tangent.Equals(second.Tangent))
			{
				return true;
			}
			return false;
		}
	}
}

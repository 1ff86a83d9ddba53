using OblaLio.Geometry;

namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// The evaluation of a surface at a parameter: the parameter, the point there and the normal.
	/// </summary>
	public class SurfaceEvaluation : RemoteObject
	{
		readonly Surface surface;
		readonly ISurfaceEvaluation subject;

		/// <summary>
		/// The evaluation keeps the surface it was made on.
		/// </summary>
		internal SurfaceEvaluation(Surface surface, ISurfaceEvaluation subject)
		{
			this.surface = surface;
			this.subject = subject;
		}

		/// <summary>The parameter of the evaluation.</summary>
		public PointUV Param
		{
			get { return PointUV.Wrap(subject.Param); }
		}

		/// <summary>The point of the surface at the parameter.</summary>
		public Point Point
		{
			get { return Point.Wrap(subject.Point); }
		}

		/// <summary>The normal of the surface at the parameter.</summary>
		public Direction Normal
		{
			get { return Direction.Wrap(subject.Normal); }
		}

		/// <summary>
		/// The direction along the surface at this point for the given direction in parameter space:
		/// the surface's U and V derivatives there, weighted by its components.
		/// </summary>
		public Direction GetTangent(DirectionUV dir)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
			{
				ISurfaceMathEvaluation math = Surface.Unwrap("surface", surface).EvaluateMath(subject.Param);
				var tangent = math.UDerivative * dir.U + math.VDerivative * dir.V;
				return Direction.Wrap(tangent.Direction);
			});
		}
	}
}

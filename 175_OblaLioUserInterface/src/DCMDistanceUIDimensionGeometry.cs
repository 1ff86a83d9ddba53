/*
 * Describes a distance dimension from a sketch curve, a point, or a pair of points. Its main work
 * is building the solution set of every location at a given distance. Around a point this is a
 * point, circle or sphere. For a curve it is in-plane offsets on both sides, or the faces of a
 * tube swept along the curve. Evaluate wraps this object in a fresh evaluation each time, and
 * CoincidentWith treats coincident, parallel or concentric geometry as the same dimension.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	public class DCMDistanceUIDimensionGeometry : IUIDimensionGeometry
	{
		private readonly ICurve curve;
		private readonly ISketchCurve sketchCurve;
		/// <summary>
		/// When set, the value covers both sides, so GetSolutionSet halves it before use.
		/// </summary>
		private readonly bool doubleValue;
		/// <summary>
		/// Enables the per-segment sweep fallback for composite curves when sweeping the whole
		/// curve gives no body.
		/// </summary>
		private readonly bool perpendicularDistance;
		private readonly Point3D _startPoint;
		private readonly Point3D _endPoint;
		public Point3D StartPoint {
			get { return _startPoint; }
		}

		public Point3D EndPoint {
			get { return _endPoint; }
		}
		public DCMDistanceUIDimensionGeometry(Point3D startPoint, Point3D endPoint) {
			_startPoint = startPoint;
			_endPoint = endPoint;
			doubleValue = false;
			perpendicularDistance = false;
		}
		public DCMDistanceUIDimensionGeometry(ISketchCurve sketchCurve, bool doubleValue)
			: this(sketchCurve, doubleValue, false)
		{
		}

		public DCMDistanceUIDimensionGeometry(ISketchCurve sketchCurve, bool doubleValue, bool perpendicularDistance)
		{
			curve = sketchCurve.TrimmedCurve.Curve;
			this.sketchCurve = sketchCurve;
			this.doubleValue = doubleValue;
			this.perpendicularDistance = perpendicularDistance;
		}

		/// <summary>
		/// perpendicularDistance and doubleValue stay false, and no sketch curve is recorded.
		/// </summary>
		public DCMDistanceUIDimensionGeometry(Point3D point)
		{
			curve = new PointGeometryCurve(point);
		}

		public DCMDistanceUIDimensionGeometry(Point3D point, bool doubleValue)
		{
			curve = new PointGeometryCurve(point);
			this.doubleValue = doubleValue;
		}

		public ISketchCurve SketchCurve
		{
			get { return sketchCurve; }
		}

		public ICurve Curve
		{
			get { return curve; }
		}

		public bool DoubleValue
		{
			get { return doubleValue; }
		}

		public bool PerpendicularDistance
		{
			get { return perpendicularDistance; }
		}

		#region Implementation of IDimensionGeometry

		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			// we do this division to emulate the former behavior
			if (doubleValue)
				value /= 2;

			var trimmedCurve = TrimmedCurve.Create(curve);
			var point = curve as IPointCurve;

			if (point != null)
			{
				// A zero distance from a point is met only by the point itself.
				if (value.LengthIsZero())
					return CollectionHelper.Create<IHasGeometry>(point);

				if (sketchPlane != null)
					return CollectionHelper.Create<IHasGeometry>(new Circle(point.Origin, sketchPlane.DirZ, System.Math.Abs(value)));

				return CollectionHelper.Create<IHasGeometry>(new Sphere(point.Origin, System.Math.Abs(value)));
			}

			if (sketchPlane != null)
			{
				// gives us the correct offset determination for planar geometry
				var plane = new Plane(trimmedCurve.StartPoint, sketchPlane.DirZ);

				var list = new List<IHasGeometry>();
				foreach (var c in OffsetHelper.Offset(trimmedCurve, value, plane))
					list.Add(c);
				foreach (var c in OffsetHelper.Offset(trimmedCurve, -value, plane))
					list.Add(c);
				return list;
			}
			
			
			// A circle of radius value is centred at the curve start, normal to its tangent, then
			// swept along the curve to form a tube whose faces are the solutions.
			var eval = trimmedCurve.EvalProportion(0);

			var c0 = CollectionHelper.Create<ITrimmedCurve>(TrimmedCurve.Create(new Circle(eval.Point, eval.Tangent, value)));
			var path = new List<IEdge>();
			var bodies = PullHelper.SweepCurves(c0, CollectionHelper.Create(trimmedCurve), path, true);

			var cc = curve as ICompositeCurve;
			// If the whole sweep fails, each segment of a multi-segment composite is swept on its
			// own, starting from its own start point, and the bodies are combined.
			if (bodies.IsEmpty() && perpendicularDistance && cc != null && cc.Segments.Count > 1)
			{
				var bodyList = new List<ISolidBody>();

				foreach (var segment in cc.Segments)
				{
					eval = segment.EvalProportion(0);
					c0 = CollectionHelper.Create(TrimmedCurve.Create(new Circle(eval.Point, eval.Tangent, value)));
					bodies = PullHelper.SweepCurves(c0, CollectionHelper.Create(segment), path, true);
					if (!bodies.IsEmpty())
						bodyList.AddRange(bodies);
				}
				bodies = bodyList;
			}

			var faces = new List<IHasGeometry>();

			foreach (var b in bodies)
				faces.AddRange(b.Faces.Cast<IHasGeometry>());
			
			return faces;
		}

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			// A new evaluation is created on every call; nothing is cached.
			return new DCMDistanceUIDimensionGeometryEvaluation(this, targetPoint);
		}



		public bool IsValidFor(Point3D targetPoint)
		{
			return true;
		}

		public bool EqualValues(double a, double b)
		{
			return a.EqualLengths(b);
		}

		public ValueInfo ValueInfo
		{
			get { return LengthValueInfo.Instance; }
		}


		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var casted = other as DCMDistanceUIDimensionGeometry;
			if (casted == null)
				return false;

			return CoincidentOrOffset(curve, casted.curve);
		}

		/// <summary>
		/// Counts as coincident when the forms coincide, when two lines are parallel, or when
		/// circles or points share an origin. Composite curves match when any of their segments
		/// matches, checked recursively from either side.
		/// </summary>
		private static bool CoincidentOrOffset(ICurve curve, ICurve otherCurve)
		{
			if (GeometryComparisonHelper.CoincidentForms(curve, otherCurve))
				return true;

			var line = curve as ILine;
			var otherLine = otherCurve as ILine;
			if (line != null && otherLine != null)
				return line.Direction.IsParallelTo(otherLine.Direction);

			var origin = ((IHasOrigin)(curve as ICircle) ?? curve as IPointCurve);
			var otherOrigin = ((IHasOrigin)(otherCurve as ICircle) ?? otherCurve as IPointCurve);
			if (origin != null && otherOrigin != null)
			{
				return origin.Origin == otherOrigin.Origin;
			}

			var composite = curve as ICompositeCurve;
			if (composite != null)
			{
				foreach (var c in composite.Segments)
				if (CoincidentOrOffset(c.Curve, otherCurve))
					return true;
			}

			composite = otherCurve as ICompositeCurve;
			if (composite != null)
			{
				foreach (var c in composite.Segments)
					if (CoincidentOrOffset(c.Curve, curve))
						return true;
			}

			return false;
		}

		#endregion
	}
}

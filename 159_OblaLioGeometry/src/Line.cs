using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Represents a line.
	/// </summary>
	[Serializable]
	public sealed class Line : CurveBase, ILine, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasAxisGeometry, IHasOriginGeometry, IHasOrigin, IHasDirectionGeometry, IHasDirection, IHasAxis, ITryGetExtremePointCurve
	{
		/// <summary>
		/// Lines are open and linear with no parameter bounds.
		/// </summary>
		private static readonly Parameterization lineParameterization = new Parameterization(ParamForm.Open, ParamType.Linear, new Bounds<double?>((double?)null, (double?)null));

		private Point3D origin;

		private Direction dir;

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurve.Parameterization" />
		public static Parameterization LineParameterization => lineParameterization;

		/// <summary>
		/// Creates a new <see cref="T:OblaLio.Geometry.Line" />.
		/// </summary>
		/// <param name="origin">Origin of the new line.</param>
		/// <param name="dir">Direction of the new line.</param>
		public Line(Point3D origin, Direction dir)
		{
			this.origin = origin;
			this.dir = dir;
		}

		/// <inheritdoc cref="M:OblaLio.Geometry.Line.#ctor(OblaLio.Geometry.Point3D,OblaLio.Geometry.Direction)" />
		public Line(ILine other)
		{
			origin = other.Origin;
			dir = other.Direction;
		}

		/// <summary>
       	/// Attempts to create a new <see cref="T:OblaLio.Geometry.Line" />.
       	/// </summary>
       	/// <param name="origin">Origin of the new line.</param>
       	/// <param name="dir">Direction of the new line.</param>
		/// <returns>
		/// New <see cref="T:OblaLio.Geometry.Line" /> if successful, otherwise <see langword="null" />.
		/// </returns>
		public static Line? Create(Point3D origin, Direction dir)
		{
			// Returns null for a zero direction instead of building a degenerate line.
			if (dir.IsZero)
			{
				return null;
			}
			return new Line(origin, dir);
		}

		/// <summary>
		/// The shortest segment between the lines: from the closest point on the first line to the
		/// closest point on the other (zero length where they meet).
		/// </summary>
		public static LineSegment GetShortestDistance(ILine line, ILine other)
		{
			TryGetShortestDistance(line, other, out Point3D thisLinePoint, out Point3D otherLinePoint, out double distSquared);
			return new LineSegment(thisLinePoint, otherLinePoint);
		}

		/// <summary>
		/// Calculates minimum distance between a pair of 3-dimensional lines.
		/// </summary>
		/// <param name="line">First <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <param name="other">Second <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <param name="thisLinePoint"> Closest Point3D on <see cref="T:OblaLio.Geometry.ILine" /> to <see cref="T:OblaLio.Geometry.ILine" /></param>
		/// <param name="otherLinePoint"> Closest Point3D on <see cref="T:OblaLio.Geometry.ILine" /> to <see cref="T:OblaLio.Geometry.ILine" /></param>
		/// <param name="distSquared">Shortest distance squared.</param>
		/// <returns>
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.SameForm" /> if the two lines are parallel but separate.
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.Equal" /> if the two lines are equal.
		/// </returns>
		public static GeometryComparison TryGetShortestDistance(ILine line, ILine other, out Point3D thisLinePoint, out Point3D otherLinePoint, out double distSquared)
		{
			thisLinePoint = line.Origin;
			otherLinePoint = other.Origin;
			// Coincident lines get distance zero and keep their own origins as closest points.
			if (Coincident(line, other, null))
			{
				distSquared = 0.0;
				return GeometryComparison.Equal;
			}
			// For parallel lines any point works, so line's origin is projected onto other.
			if (line.Direction.IsParallelTo(other.Direction))
			{
				otherLinePoint = other.ProjectPoint(thisLinePoint).Point;
				distSquared = (otherLinePoint - thisLinePoint).MagnitudeSquared;
				return GeometryComparison.SameForm;
			}
			Point3D origin = line.Origin;
			Point3D otherOrigin = other.Origin;
			// With unit directions, denominator is cos squared minus 1, never zero here since parallel
			// lines returned earlier.
			double denominator = -1.0 + Math.Pow(Vector.Dot(line.Direction, other.Direction), 2.0);
			double thisNumerator = (0.0 - Vector.Dot(otherOrigin - origin, line.Direction)) + Vector.Dot(line.Direction, other.Direction) * Vector.Dot(otherOrigin - origin, other.Direction);
			double otherNumerator = Vector.Dot(otherOrigin - origin, other.Direction) - Vector.Dot(line.Direction, other.Direction) * Vector.Dot(otherOrigin - origin, line.Direction);
			double thisParam = thisNumerator / denominator;
			double otherParam = otherNumerator / denominator;
			// Closest points come from solving the two normal equations in thisParam and otherParam.
			thisLinePoint = origin + thisParam * line.Direction;
			otherLinePoint = otherOrigin + otherParam * other.Direction;
			distSquared = (otherLinePoint - thisLinePoint).MagnitudeSquared;
			return GeometryComparison.DifferentForm;
		}

		private Line()
		{
		}

		/// <inheritdoc cref="M:OblaLio.Geometry.ILine.Clone" />
		public new ILine Clone()
		{
			return new Line(this);
		}

		public ILine CreateTransformedCopy(Matrix trans)
		{
			// The identity transform returns this same instance rather than a copy.
			if (trans == Matrix.Identity)
			{
				return this;
			}
			return new Line(trans * origin, trans * dir);
		}

		public ILine CreateScaledCopy(NonUniformScale scale)
		{
			return new Line(scale * origin, scale * dir);
		}

		public ILine Mirror(IPlane plane)
		{
			return new Line(origin.Mirror(plane), dir.Mirror(plane));
		}

		/// <inheritdoc />
		public ILine Reverse => new Line(origin, -dir);

		ICurve ICurve.Clone()
		{
			return Clone();
		}

		ICurve ICurve.CreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}

		ICurve ICurve.Mirror(IPlane plane)
		{
			return Mirror(plane);
		}

		ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
		{
			return CreateScaledCopy(scale);
		}

		/// <inheritdoc />
		public Point3D Origin => origin;

		/// <inheritdoc />
		public ILine Axis => this;

		/// <inheritdoc />
		public Direction Direction => dir;

		/// <inheritdoc />
		public ICurveEvaluation Evaluate(double t)
		{
			// This evaluation has no Line reference, so its Line property is null.
			return new LineEvaluation(origin, t, dir);
		}

		public ICurveEvaluation EvaluateTest(double t)
		{
			// This evaluation holds the line as well as the point and tangent it evaluates to.
			return new LineEvaluation(this, t);
		}

		/// <inheritdoc />
		public double GetLength(Interval interval)
		{
			// Length is the parameter span, which assumes a unit direction.
			return GetLength(this, interval);
		}

		/// <inheritdoc />
		public bool TryGetLengthParam(double startParam, double length, out double endParam)
		{
			endParam = GetLengthParam(this, startParam, length);
			return true;
		}

		/// <inheritdoc />
		public Box GetBoundingBox(Interval interval)
		{
			return GetBoundingBox(this, interval);
		}

		/// <inheritdoc />
		public Box GetBoundingBox(Interval interval, Matrix transform)
		{
			return GetBoundingBox(this, interval, transform);
		}

		/// <inheritdoc />
		public Point3D[] GetPolyline(Interval interval, PolylineAccuracy quality)
		{
			return new Point3D[2]
			{
				Evaluate(interval.Start).Point,
				Evaluate(interval.End).Point
			};
		}

		/// <inheritdoc />
		public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy quality)
		{
			yield return Evaluate(interval.Start).Point;
			yield return Evaluate(interval.End).Point;
		}

		/// <inheritdoc />
		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			// The dot product gives the parameter of the closest point when the direction is unit
			// length.
			double t = Vector.Dot(point - origin, dir);
			return Evaluate(t);
		}

		/// <inheritdoc cref="P:OblaLio.Geometry.ICurve.Parameterization" />
		public IParameterization Parameterization => lineParameterization;

		/// <inheritdoc />
		public bool TryFindMaximumCurvature(out double param)
		{
			param = 0.0;
			return true;
		}

		/// <inheritdoc />
		ICurve ICurve.Reverse => Reverse;

		/// <inheritdoc />
		public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve? result)
		{
			result = ProjectToPlane(this, interval, plane);
			return true;
		}

		/// <inheritdoc />
		public bool TryFindMaximumCurvature(Interval interval, out double param)
		{
			param = interval.Start;
			return true;
		}

		/// <summary>
		/// Compares a pair of lines.
		/// </summary>
		/// <param name="line1">First <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <param name="line2">Second <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <returns>
		/// Depending on relative location of the two lines:
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.DifferentType" />,
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.DifferentForm" />,
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.SameForm" />,
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.OppositeForm" />, or
		/// <see cref="F:OblaLio.Geometry.GeometryComparison.Equal" /> is returned.
		/// </returns>
		public static GeometryComparison CompareLines(ILine? line1, ILine? line2)
		{
			if (line1 == line2)
			{
				return GeometryComparison.Equal;
			}
			if (line1 == null || line2 == null)
			{
				return GeometryComparison.DifferentType;
			}
			if (!line1.Direction.IsParallelTo(line2.Direction))
			{
				return GeometryComparison.DifferentForm;
			}
			// Different origins must lie along the shared direction, or the lines are merely
			// parallel.
			if (line1.Origin != line2.Origin && !(line1.Origin - line2.Origin).Direction.IsParallelTo(line1.Direction))
			{
				return GeometryComparison.DifferentForm;
			}
			// Directions are parallel at this point, so unequal directions mean opposite senses.
			if (line1.Direction == line2.Direction)
			{
				if (line1.Origin == line2.Origin)
				{
					return GeometryComparison.Equal;
				}
				return GeometryComparison.SameForm;
			}
			return GeometryComparison.OppositeForm;
		}

		/// <inheritdoc />
		public GeometryComparison CompareTo(IGeometry otherGeom)
		{
			return CompareLines(this, otherGeom as ILine);
		}

		/// <inheritdoc />
		public sealed override GeometryComparison CompareGeometry(IHasGeometry? otherGeom)
		{
			if (otherGeom == null)
			{
				return GeometryComparison.DifferentType;
			}
			return CompareLines(this, otherGeom.GetGeometry<ILine>());
		}

		/// <summary>
		/// Determines whether two 3-dimensional lines are equal.
		/// </summary>
		/// <param name="lineA">First <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <param name="lineB">Second <see cref="T:OblaLio.Geometry.ILine" />.</param>
		/// <param name="tol">Accuracy tolerance</param>
		/// <returns>
		/// <see langword="true" /> if lines have the same origin, direction, or opposite directions.
		/// Otherwise, <see langword="false" />.
		/// </returns>
		public static bool Coincident(ILine? lineA, ILine? lineB, double? tol = null)
		{
			// Reference equality, including both null, counts as coincident.
			if (lineA == lineB)
			{
				return true;
			}
			if (lineA == null || lineB == null)
			{
				return false;
			}
			Direction direction = lineA.Direction;
			Direction direction2 = lineB.Direction;
			if (!direction.IsParallelTo(direction2))
			{
				return false;
			}
			if (!tol.HasValue)
			{
				tol = Accuracy.LengthAccuracy;
			}
			double tolSquared = tol.Value * tol.Value;
			ICurveEvaluation curveEvaluation = lineB.ProjectPoint(lineA.Origin);
			ICurveEvaluation curveEvaluation2 = lineA.ProjectPoint(lineB.Origin);
			// Either check passing within the squared tolerance counts as coincident.
			if (curveEvaluation != null && curveEvaluation2 != null)
			{
				double magnitudeSquared = (curveEvaluation.Point - lineA.Origin).MagnitudeSquared;
				double magnitudeSquared2 = (curveEvaluation2.Point - lineB.Origin).MagnitudeSquared;
				if (magnitudeSquared <= tolSquared && magnitudeSquared2 <= tolSquared)
				{
					return true;
				}
			}
			// Fallback check: the cross product of each direction with the origin offset gives the
			// offset's squared distance from that direction.
			Vector vector = lineB.Origin - lineA.Origin;
			double offsetFromA = Vector.Cross(direction, vector).MagnitudeSquared;
			double offsetFromB = Vector.Cross(direction2, vector).MagnitudeSquared;
			if (offsetFromA <= tolSquared && offsetFromB <= tolSquared)
			{
				return true;
			}
			return false;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return ToString("0.#####");
		}

		/// <summary>
		/// Returns a string representation of this Line object.
		/// </summary>
		/// <param name="format">Specifies the formatting to use when converting numeric values to their string representation.</param>
		/// <returns>string</returns>
		public string ToString(string format)
		{
			return $"Line: Origin = {Origin.ToString(format)}, Direction = {Direction.ToString(format)}";
		}

		/// <summary>
		/// Projects a <see cref="T:OblaLio.Geometry.Point3D" /> onto a line.
		/// The resulting <see cref="T:OblaLio.Geometry.Point3D" /> is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to
		/// the specified <see cref="T:OblaLio.Geometry.Point3D" /> that is on the line.
		/// </summary>
		/// <param name="origin">Origin of the line to be projected onto</param>
		/// <param name="dir">Direction of the line to be projected onto</param>
		/// <param name="point">Point to be projected onto the line.</param>
		/// <returns>A <see cref="T:OblaLio.Geometry.Point3D" /> that contains the evaluated coordinates.</returns>
		public static Point3D ProjectPoint(Point3D origin, Direction dir, Point3D point)
		{
			double t = Vector.Dot(point - origin, dir);
			return origin + t * dir;
		}

		/// <overloads>
		/// Projects a <see cref="T:OblaLio.Geometry.Point3D" /> onto a line or line segment.
		/// The resulting <see cref="T:OblaLio.Geometry.Point3D" /> is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to
		/// the specified <see cref="T:OblaLio.Geometry.Point3D" /> that is on the line or line segment.
		/// </overloads>
		/// <param name="origin">Origin of the line to be projected onto</param>
		/// <param name="dir">Direction of the line to be projected onto</param>
		/// <param name="point">Point to be projected onto the line.</param>
		/// <param name="projection">
		/// Outputs the resulting <see cref="T:OblaLio.Geometry.Point3D" /> which is on the line or line segment
		/// that is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to the <paramref name="point" />.
		/// </param>
		public static void ProjectPoint(Point3D origin, Direction dir, Point3D point, out Point3D projection)
		{
			double t = Vector.Dot(point - origin, dir);
			projection = origin + t * dir;
		}

		/// <summary>
		/// Projects a <see cref="T:OblaLio.Geometry.Point3D" /> onto a line or line segment.
		/// The resulting <see cref="T:OblaLio.Geometry.Point3D" /> is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to
		/// the specified <see cref="T:OblaLio.Geometry.Point3D" /> that is on the line or line segment.
		/// </summary>
		/// <param name="origin">Origin of the line to be projected onto</param>
		/// <param name="dir">Direction of the line to be projected onto</param>
		/// <param name="point">Point to be projected onto the line.</param>
		/// <param name="param">
		/// Outputs the parameter of the resulting <see cref="T:OblaLio.Geometry.Point3D" />>.
		/// </param>
		public static void ProjectPoint(Point3D origin, Direction dir, Point3D point, out double param)
		{
			Vector vector = point - origin;
			param = Vector.Dot(vector, dir);
		}

		/// <summary>
		/// Projects a <see cref="T:OblaLio.Geometry.Point3D" /> onto a line or line segment.
		/// The resulting <see cref="T:OblaLio.Geometry.Point3D" /> is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to
		/// the specified <see cref="T:OblaLio.Geometry.Point3D" /> that is on the line or line segment.
		/// </summary>
		/// <param name="origin">Origin of the line to be projected onto</param>
		/// <param name="dir">Direction of the line to be projected onto</param>
		/// <param name="point">Point to be projected onto the line.</param>
		/// <param name="param">
		/// Outputs the parameter of the resulting <see cref="T:OblaLio.Geometry.Point3D" />.
		/// </param>
		/// <param name="projection">
		/// Outputs the resulting <see cref="T:OblaLio.Geometry.Point3D" /> which is on the line or line segment
		/// that is the nearest <see cref="T:OblaLio.Geometry.Point3D" /> to the <paramref name="point" />.
		/// </param>
		public static void ProjectPoint(Point3D origin, Direction dir, Point3D point, out double param, out Point3D projection)
		{
			Vector vector = point - origin;
			param = Vector.Dot(vector, dir);
			projection = origin + param * dir;
		}

		/// <summary>
		/// Gets a bounding box of a line segment.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="interval">Start and End parameters of the segment.</param>
		/// <returns>Bounding Box.</returns>
		public static Box GetBoundingBox(ILine line, Interval interval)
		{
			Box box = new Box(line.Evaluate(interval.Start).Point);
			box = box.Include(line.Evaluate(interval.End).Point);
			return box;
		}

		/// <summary>
		/// Gets a transformed bounding box of a line segment.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="interval">Start and End parameters of the segment.</param>
		/// <param name="transform">Transform.</param>
		/// <returns>Bounding Box.</returns>
		public static Box GetBoundingBox(ILine line, Interval interval, Matrix transform)
		{
			Box box = new Box(transform * line.Evaluate(interval.Start).Point);
			box = box.Include(transform * line.Evaluate(interval.End).Point);
			return box;
		}

		/// <summary>
		/// Projects a line to a plane and returns the projected curve.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="interval">Intervals of the line segment</param>
		/// <param name="plane">Plane which is projected onto</param>
		/// <returns>Projected curve</returns>
		public static ITrimmedCurve ProjectToPlane(ILine line, Interval interval, IPlane plane)
		{
			Point3D point = plane.ProjectPoint(line.Evaluate(interval.Start).Point).Point;
			Point3D point2 = plane.ProjectPoint(line.Evaluate(interval.End).Point).Point;
			if (point != point2)
			{
				return new LineSegment(point, point2);
			}
			return TrimmedCurve.Create(new PointGeometryCurve(point));
		}

		/// <summary>
		/// Computes extreme points along up to three directions, if possible.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="interval">Intervals of the line segment</param>
		/// <param name="dir1">The first extreme direction.</param>
		/// <param name="dir2">The second extreme direction.</param>
		/// <param name="dir3">The third extreme direction.</param>
		/// <param name="extremePoint">
		/// The extreme point of the line along the given direction.
		/// </param>
		/// <returns>
		/// <see langword="true" /> if extreme point can be calculated given the direction inputs, otherwise <see langword="false" />.
		/// </returns>
		public static bool TryGetLineExtremePoint(ILine line, Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			Point3D point = line.Evaluate(interval.Start).Point;
			Point3D point2 = line.Evaluate(interval.End).Point;
			Vector vector = new Vector(point, point2);
			// The first direction along which the segment has nonzero extent decides; later
			// directions are only used to break ties.
			double extent = Vector.Dot(dir1, vector);
			bool hasExtent = false;
			if (!Accuracy.EqualDoubles(0.0, extent))
			{
				hasExtent = true;
			}
			else
			{
				extent = Vector.Dot(dir2, vector);
				if (!Accuracy.EqualDoubles(0.0, extent))
				{
					hasExtent = true;
				}
				else
				{
					extent = Vector.Dot(dir3, vector);
					if (!Accuracy.EqualDoubles(0.0, extent))
					{
						hasExtent = true;
					}
				}
			}
			// A segment with no extent along any of the three directions gives no extreme point.
			if (!hasExtent)
			{
				extremePoint = Point3D.Origin;
				return false;
			}
			// A positive component means the end point is further along that direction, otherwise
			// the start point is.
			if (extent > 0.0)
			{
				extremePoint = point2;
			}
			else
			{
				extremePoint = point;
			}
			return true;
		}

		/// <summary>
		/// Calculates length of a Line segment.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="interval">Start and End parameters of the segment.</param>
		/// <returns>Line segment length</returns>
		public static double GetLength(ILine line, Interval interval)
		{
			// The line itself is not consulted; a reversed interval still yields a positive
			// length.
			return Math.Abs(interval.Span);
		}

		/// <summary>
		/// Calculates parameter corresponding to a length between to parameters.
		/// </summary>
		/// <param name="line">Line <see cref="Type" /></param>
		/// <param name="startParam">Start parameter.</param>
		/// <param name="length">Length relative to start parameter.</param>
		/// <returns>Line segment end parameter.</returns>
		public static double GetLengthParam(ILine line, double startParam, double length)
		{
			// Parameter advances one unit per unit length, given a unit direction.
			return startParam + length;
		}

		/// <inheritdoc />
		public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return TryGetLineExtremePoint(this, interval, dir1, dir2, dir3, out extremePoint);
		}

		/// <inheritdoc />
		public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			return TryGetLineExtremePoint(this, interval, dir1, dir2, dir3, out extremePoint);
		}

		/// <inheritdoc />
		ICurve IHasCurve.Curve => this;

		/// <inheritdoc />
		TCurve IHasCurve.GetCurve<TCurve>()
		{
			return this as TCurve;
		}

		/// <summary>
		/// Gets the type of this curve.
		/// </summary>
		public CurveType CurveType => CurveType.Line;

		/// <inheritdoc cref="M:OblaLio.Geometry.Line.GetTransferObject" />
		public PICurve GetTransferObject()
		{
			return new PICurve(this);
		}
	}
}

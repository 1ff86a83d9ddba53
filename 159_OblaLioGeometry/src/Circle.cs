using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
	/// <summary>
	/// A circle of a radius about the origin of its frame, in the frame's XY plane. The parameter
	/// is the angle from DirX towards DirY.
	/// </summary>
	[Serializable]
	public sealed class Circle : FrameCurveBase, ICircle, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasPlaneGeometry, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlane, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
	{
		private static readonly Parameterization circleParameterization = new Parameterization(ParamForm.Periodic, ParamType.Circular, new Bounds<double?>(0.0, 2.0 * Math.PI));

		private readonly double radius;

		public Circle(Point3D origin, Direction dirX, Direction dirY, double radius)
			: base(origin, dirX, dirY)
		{
			this.radius = radius;
		}

		public Circle(Point3D origin, Direction dirZ, double radius)
			: base(origin, dirZ)
		{
			this.radius = radius;
		}

		public Circle(ICircle other)
			: base(other)
		{
			radius = other.Radius;
		}

		private Circle()
		{
		}

		/// <summary>
		/// Periodic over [0, 2pi], compared as angles.
		/// </summary>
		public static Parameterization CircleParameterization => circleParameterization;

		public double Radius => radius;

		public Point3D CircleOrigin => Origin;

		public IPlane Plane => new Plane(Origin, DirX, DirY);

		public ILine Axis => new Line(Origin, DirZ);

		public Direction Direction => DirZ;

		public CurveType CurveType => CurveType.Circle;

		public IParameterization Parameterization => circleParameterization;

		public new ICircle Clone()
		{
			return new Circle(this);
		}

		ICurve ICurve.Clone()
		{
			return Clone();
		}

		public override ICurve CreateTransformedCopy(Matrix trans)
		{
			return new Circle(trans * Origin, trans * DirX, trans * DirY, trans * radius);
		}

		ICircle ICircle.CreateTransformedCopy(Matrix trans)
		{
			return (ICircle)CreateTransformedCopy(trans);
		}

		public override ICurve Mirror(IPlane plane)
		{
			return new Circle(Origin.Mirror(plane), DirX.Mirror(plane), DirY.Mirror(plane), radius);
		}

		ICircle ICircle.Mirror(IPlane plane)
		{
			return (ICircle)Mirror(plane);
		}

		public ICurve CreateScaledCopy(NonUniformScale scale)
		{
			return CreateScaledCopy(this, scale);
		}

		public ICurve Reverse => new Circle(Origin, DirX, -DirY, radius);

		public ICurveEvaluation Evaluate(double t)
		{
			return new CircleEvaluation(this, t);
		}

		public Point3D EvaluatePoint(double t)
		{
			return Origin + radius * Math.Cos(t) * DirX + radius * Math.Sin(t) * DirY;
		}

		public double GetLength(Interval interval)
		{
			return Math.Abs(radius * interval.Span);
		}

		/// <summary>
		/// The arc length grows evenly with the angle, so the end parameter is start plus length
		/// over radius.
		/// </summary>
		public bool TryGetLengthParam(double startParam, double length, out double endParam)
		{
			if (Accuracy.LengthIsZero(radius))
			{
				endParam = startParam;
				return false;
			}
			endParam = startParam + length / radius;
			return true;
		}

		public Box GetBoundingBox(Interval interval)
		{
			return GetBoundingBox(this, interval, Matrix.Identity);
		}

		public Box GetBoundingBox(Interval interval, Matrix transform)
		{
			return GetBoundingBox(this, interval, transform);
		}

		/// <summary>
		/// The exact box of the part of the circle over interval, after transform. Along each
		/// world axis the circle's coordinate is a cosine of the angle, so besides the two ends
		/// only the angles where that cosine peaks can be extreme.
		/// </summary>
		public static Box GetBoundingBox(ICircle circle, Interval interval, Matrix transform)
		{
			Point3D origin = transform * circle.Origin;
			Vector dirX = (transform * circle.DirX).UnitVector;
			Vector dirY = (transform * circle.DirY).UnitVector;
			double r = transform * circle.Radius;
			Func<double, Point3D> evaluate = t => origin + r * Math.Cos(t) * dirX + r * Math.Sin(t) * dirY;

			List<Point3D> points = new List<Point3D> { evaluate(interval.Start), evaluate(interval.End) };
			bool full = circleParameterization.IsFullPeriod(interval);
			for (int axis = 0; axis < 3; axis++)
			{
				double peak = Math.Atan2(dirY[axis], dirX[axis]);
				foreach (double candidate in new[] { peak, peak + Math.PI })
				{
					double t = circleParameterization.ClampMin(candidate, interval.Start);
					if (full || t <= interval.End)
						points.Add(evaluate(t));
				}
			}
			return new Box(points);
		}

		public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
		{
			return new List<Point3D>(WalkPolyline(interval, accuracy)).ToArray();
		}

		/// <summary>
		/// The polyline over the interval at the default accuracy (the form the pattern direction handle calls).
		/// </summary>
		public Point3D[] GetPolyline(Interval interval)
		{
			return GetPolyline(interval, PolylineAccuracy.Default);
		}

		/// <summary>
		/// Points at equal angle steps from the start to the end of the interval; the finer the
		/// accuracy, the more steps (4 to 254).
		/// </summary>
		public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
		{
			int quality = (int)Math.Ceiling(Math.Sqrt(135.0 / (accuracy.MaxAngularError * 180.0 / Math.PI)) - 1.0);
			if (quality == 0)
				quality = 3;
			double span = AngleHelper.ClampMax(interval.End - interval.Start, Math.PI * 2.0);
			double stepAngle = 2.25 / ((double)quality + 1.0) / ((double)quality + 1.0);
			int steps = Math.Min(254, Math.Max(4, (int)Math.Abs(span / stepAngle)));
			double stepSize = span / steps;
			for (int i = 0; i < steps; i++)
			{
				yield return EvaluatePoint(interval.Start + i * stepSize);
			}
			yield return EvaluatePoint(interval.End);
		}

		/// <summary>
		/// A closed polygon of sides segments inscribed in the circle about center in the plane of
		/// u and v, starting along u; the first point is repeated at the end.
		/// </summary>
		public static Point3D[] GetPolyline(Point3D center, Direction u, Direction v, double radius, int sides)
		{
			Vector dirU = u.UnitVector;
			Vector dirV = v.UnitVector;
			Point3D[] points = new Point3D[sides + 1];
			for (int i = 0; i < sides; i++)
			{
				double angle = 2.0 * Math.PI * i / sides;
				points[i] = center + radius * Math.Cos(angle) * dirU + radius * Math.Sin(angle) * dirV;
			}
			points[sides] = points[0];
			return points;
		}

		/// <summary>
		/// The circle point nearest to the point; from the centre every direction is as near, and
		/// parameter 0 is given.
		/// </summary>
		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			Vector offset = point - Origin;
			double x = Vector.Dot(offset, DirX);
			double y = Vector.Dot(offset, DirY);
			double t = (Accuracy.LengthIsZero(x) && Accuracy.LengthIsZero(y)) ? 0.0 : Math.Atan2(y, x);
			return Evaluate(circleParameterization.ClampMin(t));
		}

		/// <summary>
		/// True when the point lies farther than the length accuracy from the circle's radius
		/// about the origin, so that it cannot lie on it.
		/// </summary>
		public static bool QuickIntersectPointReject(Point3D origin, double radius, Point3D point)
		{
			double distance = Point3D.GetDistanceOfTwoPoints(origin, point);
			return Math.Abs(distance - radius) > Accuracy.LengthAccuracy;
		}

		public bool TryFindMaximumCurvature(out double param)
		{
			param = 0.0;
			return true;
		}

		/// <summary>
		/// The curvature is the same everywhere, so the start of the interval serves.
		/// </summary>
		public bool TryFindMaximumCurvature(Interval interval, out double param)
		{
			param = interval.Start;
			return true;
		}

		/// <summary>
		/// Only a circle standing perpendicular to the plane projects, onto a segment (or a point);
		/// otherwise false is returned with a null result.
		/// </summary>
		public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve result)
		{
			result = null;
			if (!DirZ.IsPerpendicularTo(plane.DirZ))
				return false;
			Direction along = Direction.Cross(plane.DirZ, DirZ);
			double extreme = Math.Atan2(Vector.Dot(along, DirY), Vector.Dot(along, DirX));
			double first = circleParameterization.ClampMin(extreme, interval.Start);
			double second = circleParameterization.ClampMin(extreme + Math.PI, interval.Start);
			bool firstIn = interval.Contains(first);
			bool secondIn = interval.Contains(second);
			double start = interval.Start;
			double end = interval.End;
			if (firstIn && secondIn)
			{
				start = first;
				end = second;
			}
			else if (firstIn || secondIn)
			{
				start = firstIn ? first : second;
				end = start + Math.Max(Math.Abs(start - interval.Start), Math.Abs(start - interval.End));
			}
			Point3D point = plane.ProjectPoint(EvaluatePoint(start)).Point;
			Point3D point2 = plane.ProjectPoint(EvaluatePoint(end)).Point;
			if (point != point2)
				result = new LineSegment(point, point2);
			else
				result = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(point));
			return true;
		}

		/// <summary>
		/// Finds the interval of the circle that the polyline runs along. The points must turn
		/// steadily one way about the circle's axis; reversed tells which way (null when they do
		/// not turn). False when the polyline doubles back or covers no angle.
		/// </summary>
		public static bool FindIntervalOfPolyline(ICircle circle, IEnumerable<Point3D> points, out Interval interval, out bool? reversed)
		{
			interval = Interval.Empty;
			reversed = null;
			double? previous = null;
			double start = 0;
			double current = 0;
			int sense = 0;
			foreach (Point3D point in points)
			{
				double t = circle.ProjectPoint(point).Param;
				if (previous == null)
				{
					start = t;
					current = t;
				}
				else
				{
					double step = t - previous.Value;
					step -= 2.0 * Math.PI * Math.Round(step / (2.0 * Math.PI));
					if (!Accuracy.AngleIsZero(step))
					{
						int stepSense = step > 0 ? 1 : -1;
						if (sense != 0 && stepSense != sense)
							return false;
						sense = stepSense;
					}
					current += step;
				}
				previous = t;
			}
			if (sense == 0)
				return false;
			reversed = sense < 0;
			double span = Math.Min(Math.Abs(current - start), 2.0 * Math.PI);
			double low = circleParameterization.ClampMin(Math.Min(start, current));
			interval = new Interval(low, low + span);
			return true;
		}

		/// <summary>
		/// The curve scaled about the frame of scale: an ellipse (or a circle) through the scaled
		/// conjugate radii. Its principal axes are where the scaled radius is longest and shortest.
		/// </summary>
		public static ICurve CreateScaledCopy(IEllipse ellipse, NonUniformScale scale)
		{
			return CreateScaledCopy(ellipse.Origin, ellipse.MajorRadius * ellipse.DirX, ellipse.MinorRadius * ellipse.DirY, scale);
		}

		public static ICurve CreateScaledCopy(ICircle circle, NonUniformScale scale)
		{
			return CreateScaledCopy(circle.Origin, circle.Radius * circle.DirX, circle.Radius * circle.DirY, scale);
		}

		private static ICurve CreateScaledCopy(Point3D origin, Vector radiusX, Vector radiusY, NonUniformScale scale)
		{
			Point3D newOrigin = scale * origin;
			Vector u = scale * radiusX;
			Vector v = scale * radiusY;
			// |cos t u + sin t v| peaks where tan 2t = 2 u.v / (|u|^2 - |v|^2).
			double t0 = 0.5 * Math.Atan2(2.0 * Vector.Dot(u, v), u.MagnitudeSquared - v.MagnitudeSquared);
			Vector major = Math.Cos(t0) * u + Math.Sin(t0) * v;
			Vector minor = -Math.Sin(t0) * u + Math.Cos(t0) * v;
			double majorRadius = major.Magnitude;
			double minorRadius = minor.Magnitude;
			if (Accuracy.EqualLengths(majorRadius, minorRadius))
				return new Circle(newOrigin, major.Direction, minor.Direction, majorRadius);
			return new Ellipse(newOrigin, major.Direction, minor.Direction, majorRadius, minorRadius);
		}

		/// <summary>
		/// DifferentType when other is null; DifferentForm unless centre, radius and plane agree;
		/// then Equal when the frames agree, Same when only the start (DirX) differs, and
		/// SameOpposite when the sense is reversed.
		/// </summary>
		public static GeometryComparison CompareCircles(ICircle circle, ICircle other)
		{
			if (ReferenceEquals(circle, other))
				return GeometryComparison.Equal;
			if (circle == null || other == null)
				return GeometryComparison.DifferentType;
			if (circle.Origin != other.Origin || !Accuracy.EqualLengths(circle.Radius, other.Radius))
				return GeometryComparison.DifferentForm;
			GeometryComparison frames = FrameBase.CompareFrames(circle, other);
			switch (frames)
			{
				case GeometryComparison.SameForm:
					return GeometryComparison.Same;
				case GeometryComparison.OppositeForm:
					return GeometryComparison.SameOpposite;
				default:
					return frames;
			}
		}

		public GeometryComparison CompareTo(ICircle other)
		{
			return CompareCircles(this, other);
		}

		public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
		{
			if (otherGeom == null)
				return GeometryComparison.DifferentType;
			return CompareTo(otherGeom as ICircle);
		}

		public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (otherGeom == null)
				return GeometryComparison.DifferentType;
			return CompareTo(otherGeom.GetGeometry<ICircle>());
		}

		ICurve IHasCurve.Curve => this;

		TCurve IHasCurve.GetCurve<TCurve>()
		{
			return this as TCurve;
		}

		public override string ToString()
		{
			return ToString("0.#####");
		}

		public string ToString(string format)
		{
			return $"Circle: Origin = {Origin.ToString(format)}, DirX = {DirX.ToString(format)}, DirY = {DirY.ToString(format)}, Radius = {Radius.ToString(format)}";
		}

		public PICurve GetTransferObject()
		{
			return new PICurve(this);
		}
	}
}

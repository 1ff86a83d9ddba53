/*
 * Models an ellipse on the frame held by FrameCurveBase: DirX carries the major radius and DirY
 * the minor radius, so the point at t is Origin + MajorRadius·cos t·DirX + MinorRadius·sin t·DirY.
 * Clone, transforms, mirroring and Reverse each build a new Ellipse, because the radii are
 * readonly. Length, bounding boxes, point projection and, under current behavior, polylines are
 * handed to GeometryServicesBinding.Services, while LegacyBehavior checks select older local
 * formulas. Evaluate returns EllipseEvaluation objects, which derive point, derivatives and
 * curvature from this ellipse's fields.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry;

# nullable enable

/// <summary>
/// Represents an ellipse.
/// </summary>
[Serializable]
public sealed class Ellipse : FrameCurveBase, IEllipse, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasPlaneGeometry, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlane, IHasAxisGeometry, IHasAxis
{
	/// <summary>
	/// Laid along DirX. Neither constructor checks that it is positive or that it is at least
	/// minorRadius.
	/// </summary>
	private readonly double majorRadius;

	private readonly double minorRadius;

	/// <summary>
	/// Creates a new <see cref="T:OblaLio.Geometry.Ellipse" />.
	/// </summary>
	/// <param name="origin">Origin of the new ellipse.</param>
	/// <param name="dirX">Direction of major radius.</param>
	/// <param name="dirY">Direction of minor radius.</param>
	/// <param name="majorRadius">Length of major radius.</param>
	/// <param name="minorRadius">Length of minor radius.</param>
	public Ellipse(Point3D origin, Direction dirX, Direction dirY, double majorRadius, double minorRadius)
		: base(origin, dirX, dirY)
	{
		this.majorRadius = majorRadius;
		this.minorRadius = minorRadius;
	}

	/// <inheritdoc cref="M:OblaLio.Geometry.Ellipse.#ctor(OblaLio.Geometry.Point3D,OblaLio.Geometry.Direction,OblaLio.Geometry.Direction,System.Double,System.Double)" />
	public Ellipse(IEllipse other)
		: base(other)
	{
		majorRadius = other.MajorRadius;
		minorRadius = other.MinorRadius;
	}

	/// <summary>
	/// Leaves both radii at zero.
	/// </summary>
	private Ellipse()
	{
	}

	/// <inheritdoc cref="M:OblaLio.Geometry.IEllipse.Clone" />
	public new IEllipse Clone()
	{
		return new Ellipse(this);
	}

	/// <summary>
	/// The cast cannot fail because the override always returns an Ellipse.
	/// </summary>
	IEllipse IEllipse.CreateTransformedCopy(Matrix trans)
	{
		return (IEllipse)CreateTransformedCopy(trans);
	}

	IEllipse IEllipse.Mirror(IPlane plane)
	{
		return (IEllipse)Mirror(plane);
	}

	/// <inheritdoc cref="P:OblaLio.Geometry.IEllipse.MajorRadius" />
	public double MajorRadius => majorRadius;

	/// <inheritdoc cref="P:OblaLio.Geometry.IEllipse.MinorRadius" />
	public double MinorRadius => minorRadius;

	/// <inheritdoc cref="P:OblaLio.Geometry.IHasPlane.Plane" />
	public IPlane Plane => new Plane(base.Origin, base.DirX, base.DirY);

	/// <inheritdoc cref="P:OblaLio.Geometry.IHasAxis.Axis" />
	public ILine Axis => new Line(base.Origin, base.DirZ);

	/// <inheritdoc cref="P:OblaLio.Geometry.IHasDirection.Direction" />
	public Direction Direction => base.DirZ;

	/// <inheritdoc cref="M:OblaLio.Geometry.ICurve.Clone" />
	ICurve ICurve.Clone()
	{
		return Clone();
	}

	public override ICurve CreateTransformedCopy(Matrix trans)
	{
		// The radii go through the matrix's scalar overload, so that overload decides how lengths
		// change.
		return new Ellipse(trans * Origin, trans * DirX, trans * DirY, trans * MajorRadius, trans * MinorRadius);
	}

	public override ICurve Mirror(IPlane plane)
	{
		// A reflection reverses cross products, so negating the mirrored DirY keeps DirX × DirY
		// equal to the mirror image of the old normal. The point set is unchanged, since the
		// ellipse is symmetric about its major axis; only the running direction flips.
		return new Ellipse(Origin.Mirror(plane), DirX.Mirror(plane), -DirY.Mirror(plane), MajorRadius, MinorRadius);
	}

	/// <inheritdoc cref="M:OblaLio.Geometry.ICurve.CreateScaledCopy(OblaLio.Geometry.NonUniformScale)" />
	public ICurve CreateScaledCopy(NonUniformScale scale)
	{
		return OblaLio.Geometry.Circle.CreateScaledCopy(this, scale);
	}

	/// <inheritdoc />
	public ICurveEvaluation Evaluate(double t)
	{
		return new EllipseEvaluation(this, t);
	}

	/// <inheritdoc />
	public double GetLength(Interval interval)
	{
		// The legacy length is the mean radius times the parameter span. For radii 3 and 1 over a
		// span of π this gives 2π ≈ 6.283, which is exact only when both radii are equal.
		if (LegacyBehavior.IsLegacy(1.199))
		{
			double span = interval.End - interval.Start;
			return (majorRadius + minorRadius) / 2.0 * span;
		}
		return GeometryServicesBinding.Services.EllipticLength(this, interval.Start, interval.End);
	}

	/// <inheritdoc />
	public bool TryGetLengthParam(double startParam, double length, out double endParam)
	{
		return CurveHelper.TryGetLengthParam(this, startParam, length, out endParam);
	}

	/// <inheritdoc />
	public Box GetBoundingBox(Interval interval)
	{
		return GeometryServicesBinding.Services.EllipseBox(this, interval, null);
	}

	/// <inheritdoc />
	public Box GetBoundingBox(Interval interval, Matrix transform)
	{
		return GeometryServicesBinding.Services.EllipseBox(this, interval, transform);
	}

	/// <inheritdoc />
	public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
	{
		// Current behavior takes the service polyline; otherwise the points are sampled locally at
		// equal parameter steps.
		if (LegacyBehavior.IsCurrent(1.293))
		{
			return GeometryServicesBinding.Services.GetEllipsePolyline(this, interval, accuracy);
		}
		int quality = GetQuality(accuracy);
		// The span is capped at one full turn, so intervals longer than 2π are sampled as a single
		// turn.
		double val = AngleHelper.ClampMax(interval.End - interval.Start, Math.PI * 2.0);
		// Sized for one point per step plus the closing end point.
		Point3D[] polyline = new Point3D[GetPolylineSteps(val, quality) + 1];
		int index = 0;
		foreach (Point3D item in WalkPolyline(interval, (PolylineAccuracy)quality))
		{
			polyline[index++] = item;
		}
		return polyline;
	}

	/// <inheritdoc />
	public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
	{
		if (LegacyBehavior.IsCurrent(1.293))
		{
			foreach (Point3D item in GeometryServicesBinding.Services.GetEllipsePolyline(this, interval, accuracy))
			{
				yield return item;
			}
			yield break;
		}
		int quality = GetQuality(accuracy);
		double val = AngleHelper.ClampMax(interval.End - interval.Start, Math.PI * 2.0);
		int nSteps = GetPolylineSteps(val, quality);
		double stepSize = val / nSteps;
		for (int i = 0; i < nSteps; i++)
		{
			yield return EvaluatePoint(interval.Start + i * stepSize);
		}
		// The last point is evaluated at interval.End itself rather than at Start +
		// nSteps·stepSize. When the span was capped, this end point lies beyond the evenly stepped
		// ones.
		yield return EvaluatePoint(interval.End);
	}

	/// <summary>
	/// Quality 0 is treated as 3. The step angle is 2.25/(quality+1)² radians, and the step count
	/// is clamped to 4..254. For example, quality 3 gives a step of 2.25/16 = 0.140625, and a full
	/// turn of 6.283 gives 44 steps.
	/// </summary>
	private static int GetPolylineSteps(double range, int quality)
	{
		if (quality == 0)
		{
			quality = 3;
		}
		double stepAngle = 2.25 / (quality + 1.0) / (quality + 1.0);
		return Math.Min(254, Math.Max(4, (int)Math.Abs(range / stepAngle)));
	}

	public Point3D EvaluatePoint(double t)
	{
		return Origin + MajorRadius * Math.Cos(t) * DirX + MinorRadius * Math.Sin(t) * DirY;
	}

	private static int GetQuality(PolylineAccuracy accuracy)
	{
		// MaxAngularError is converted from radians to degrees, and the result is
		// ceil(sqrt(135/degrees) − 1). For example, 15° gives sqrt(9) − 1 = 2. Any error of 135°
		// or more yields 0, which GetPolylineSteps replaces with 3.
		return (int)Math.Ceiling(Math.Sqrt(135.0 / (accuracy.MaxAngularError * 180.0 / Math.PI)) - 1.0);
	}

	/// <inheritdoc />
	public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
	{
		Argument.IsNotNull("line", line);
		LengthArgument.IsPositive("hitDistance", hitDistance);
		// This is the distance from the ellipse centre to the line when line.Direction has unit
		// length.
		double val = Vector.Cross(Origin - line.Origin, line.Direction).Magnitude;
		// Quick rejection: every point of the ellipse lies within the larger radius of the centre,
		// so a line farther away than that plus hitDistance cannot touch it.
		if (Accuracy.LengthIsPositive(val - (Math.Max(MajorRadius, MinorRadius) + hitDistance)))
		{
			hitPoint = Point3D.Origin;
			return false;
		}
		// Second quick rejection, for lines that run close to the normal. A line along DirZ (dot
		// ±1) is rejected when it passes the centre closer than the minor radius minus
		// hitDistance, that is, through the empty inside of the curve.
		if (Accuracy.LengthIsPositive(Math.Abs(Vector.Dot(line.Direction, DirZ) * Math.Min(MajorRadius, MinorRadius)) - hitDistance - val))
		{
			hitPoint = Point3D.Origin;
			return false;
		}
		// The remaining cases go to the base-class intersection.
		return base.TryIntersectLine(interval, line, hitDistance, out hitPoint);
	}

	/// <inheritdoc />
	public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve? result)
	{
		result = null;
		// Only an ellipse whose plane stands perpendicular to the target plane is handled; it
		// projects onto a straight segment. Any other case returns false with a null result.
		if (DirZ.IsPerpendicularTo(plane.DirZ))
		{
			// This direction lies in both planes, so it is the line the projection falls on.
			Direction direction = Direction.Cross(plane.DirZ, DirZ);
			// This parameter maximises the point's component along that direction: setting the
			// derivative of a·cos t·dx + b·sin t·dy to zero gives tan t = b·dy/(a·dx). The
			// opposite extreme lies π further on.
			double extremeParam = Math.Atan2(Vector.Dot(direction, DirY) * MinorRadius, Vector.Dot(direction, DirX) * MajorRadius);
			double firstParam = AngleHelper.ClampMin(extremeParam, interval.Start);
			double secondParam = AngleHelper.ClampMin(extremeParam + Math.PI, interval.Start);
			bool firstInside = interval.Contains(firstParam);
			bool secondInside = interval.Contains(secondParam);
			double startParam = interval.Start;
			double endParam = interval.End;
			// When both extremes fall inside the interval, the projection runs from one extreme to
			// the other. When only one does, it starts there and extends by its larger parameter
			// offset to an interval end. When neither does, the interval ends are used.
			if (firstInside && secondInside)
			{
				startParam = firstParam;
				endParam = secondParam;
			}
			else if (firstInside || secondInside)
			{
				startParam = (firstInside ? firstParam : secondParam);
				endParam = startParam + Math.Max(Math.Abs(startParam - interval.Start), Math.Abs(startParam - interval.End));
			}
			Point3D point = plane.ProjectPoint(Evaluate(startParam).Point).Point;
			Point3D point2 = plane.ProjectPoint(Evaluate(endParam).Point).Point;
			// When the end points coincide, the result is a point curve instead of a zero-length
			// segment.
			if (point != point2)
			{
				result = new LineSegment(point, point2);
			}
			else
			{
				result = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(point));
			}
			return true;
		}
		return false;
	}

	/// <inheritdoc />
	public bool TryFindMaximumCurvature(Interval interval, out double param)
	{
		// When MajorRadius exceeds MinorRadius, curvature peaks at t = 0 and π, the ends of DirX.
		// Both values are mapped into the interval, and t = 0 wins unless its curvature is
		// strictly smaller, so ties go to 0.
		double paramAtZero = interval.Project(0.0, Parameterization);
		double paramAtPi = interval.Project(Math.PI, Parameterization);
		if (Accuracy.CompareDoubles(Evaluate(paramAtZero).Curvature, Evaluate(paramAtPi).Curvature) != -1)
		{
			param = paramAtZero;
		}
		else
		{
			param = paramAtPi;
		}
		return true;
	}

	/// <inheritdoc />
	public ICurveEvaluation ProjectPoint(Point3D point)
	{
		// The service's raw parameter is normalised by the circle parameterization before it is
		// evaluated.
		return Evaluate(EllipseParameterization.ClampMin(GeometryServicesBinding.Services.ProjectPointToEllipse(this, point)));
	}

	/// <inheritdoc cref="P:OblaLio.Geometry.IEllipse.EllipseParameterization" />
	public static Parameterization EllipseParameterization => OblaLio.Geometry.Circle.CircleParameterization;

	/// <inheritdoc cref="P:OblaLio.Geometry.ICurve.Parameterization" />
	public IParameterization Parameterization => OblaLio.Geometry.Circle.CircleParameterization;

	/// <inheritdoc />
	public bool TryFindMaximumCurvature(out double param)
	{
		// Always reports t = 0, the end of DirX, without comparing the radii.
		param = 0.0;
		return true;
	}

	/// <inheritdoc />
	public ICurve Reverse => new Ellipse(Origin, DirX, -DirY, majorRadius, minorRadius);

	/// <inheritdoc />
	public GeometryComparison CompareTo(IEllipse? other)
	{
		if (this == other)
		{
			return GeometryComparison.Equal;
		}
		if (other == null)
		{
			return GeometryComparison.DifferentType;
		}
		// Origins and both radii must match before the frames are compared.
		if (Origin != other.Origin)
		{
			return GeometryComparison.DifferentForm;
		}
		if (!Accuracy.EqualLengths(majorRadius, other.MajorRadius))
		{
			return GeometryComparison.DifferentForm;
		}
		if (!Accuracy.EqualLengths(minorRadius, other.MinorRadius))
		{
			return GeometryComparison.DifferentForm;
		}
		GeometryComparison geometryComparison = FrameBase.CompareFrames(this, other);
		// A SameForm or OppositeForm frame match also requires parallel major axes; this holds
		// even when the radii are equal.
		if (geometryComparison == GeometryComparison.SameForm || geometryComparison == GeometryComparison.OppositeForm)
		{
			if (!DirX.IsParallelTo(other.DirX))
			{
				return GeometryComparison.DifferentForm;
			}
		}
		return geometryComparison;
	}

	/// <inheritdoc />
	public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
	{
		return CompareTo(otherGeom as IEllipse);
	}

	/// <inheritdoc />
	public sealed override GeometryComparison CompareGeometry(IHasGeometry? otherGeom)
	{
		if (otherGeom == null)
		{
			return GeometryComparison.DifferentType;
		}
		// When the other geometry yields no IEllipse, the null goes to CompareTo, which returns
		// DifferentType.
		return CompareTo(otherGeom.GetGeometry<IEllipse>());
	}

	/// <inheritdoc />
	ICurve IHasCurve.Curve => this;

	/// <inheritdoc />
	TCurve IHasCurve.GetCurve<TCurve>()
	{
		// Yields null when TCurve is not a type this ellipse can be cast to.
		return this as TCurve;
	}

	/// <summary>
	/// Gets the type of this curve.
	/// </summary>
	public CurveType CurveType => CurveType.Ellipse;

	/// <inheritdoc />
	public override string ToString()
	{
		return ToString("0.#####");
	}

	/// <summary>
	/// Returns a string representation of this Ellipse object.
	/// </summary>
	/// <param name="format">Specifies the formatting to use when converting numeric values to their string representation.</param>
	/// <returns>string</returns>
	public string ToString(string format)
	{
		return $"Ellipse: Origin = {Origin.ToString(format)}, DirX = {DirX.ToString(format)}, DirY = {DirY.ToString(format)}, MajorRadius = {MajorRadius.ToString(format)}, MinorRadius = {MinorRadius.ToString(format)}";
	}

	/// <inheritdoc cref="M:OblaLio.Geometry.Ellipse.GetTransferObject" />
	public PICurve GetTransferObject()
	{
		return new PICurve(this);
	}
}

namespace OblaLio.Api.V23.Geometry
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	
	/// <summary>
	/// Represents a curve segment. Use the <see cref="OblaLio.Api.V23.Geometry.CurveSegment.Create(OblaLio.Api.V23.Geometry.Curve,OblaLio.Api.V23.Geometry.Interval)">OblaLio.Api.V23.Geometry.CurveSegment.Create</see>
	/// method to create new instances of this class.
	/// </summary>
	[DebuggerDisplay("Type = {Geometry.GetType()}  StartPoint = ({StartPoint.X}, {StartPoint.Y}, {StartPoint.Z}), EndPoint = ({EndPoint.X}, {EndPoint.Y}, {EndPoint.Z})" )]
	public class CurveSegment : Base, ITrimmedCurve, ITrimmedGeometry, IShape, IBounded, ISpatial, ICurveShape, IHasSeparationData, IDisposable
	{
		readonly bool reversed;
		[NonSerialized]
		bool disposed;
		/// <summary>
		/// Holds the factory once it has been created; it starts null and is filled on first use of
		/// Static.
		/// </summary>
		static CurveSegmentStatic factory;
		static CurveSegmentStatic Static
		{
			get
			{
				// Creates the factory lazily on first use. No lock is taken, so two threads racing
				// here may each create one, and the last assignment wins.
				return factory ?? (factory = SingleCall.Create<CurveSegmentStatic>());
			}
		}
		/// <summary>
		/// Returns a copy of the curve segment transformed by the specified matrix.
		/// </summary>
		/// <param name="trans">The transform matrix.</param>
		/// <param name="segment">The curve segment.</param>
		public static CurveSegment operator *(Matrix trans, CurveSegment segment)
		{
			// A null segment gives null instead of throwing, so "matrix * segment" can be used on
			// optional values. The negated == comparison is kept as written because equality
			// operators may be overloaded.
			if (!(segment == null))
				return segment.CreateTransformedCopy(trans);
			else
				return null;
		}
		/// <summary>
		/// Returns a copy of the curve segment transformed by the specified matrix.
		/// </summary>
		/// <param name="trans">The transform matrix.</param>
		public CurveSegment CreateTransformedCopy(Matrix trans)
		{
			return new CurveSegment(new CurveSegment(this, trans).Subject, reversed);
		}
		/// <summary>
		/// Returns a copy of the curve segment with the direction of the curve reversed. The trimmed curve 
		/// interval is also reversed.
		/// </summary>
		public CurveSegment CreateReversedCopy()
		{
			// The reversed copy is built from the core's own reversal of the unwrapped subject.
			// This constructor never sets the reversed field, so the copy always reports
			// IsReversed as false.
			return new CurveSegment(OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(TrimmedCurve.Unwrap("this", this)));
		}
		/// <summary>
		/// Internal constructor. Do not use.
		/// </summary>
		internal CurveSegment(ITrimmedCurve other, Matrix trans) : base(OblaLio.Geometry.TrimmedCurve.Create(TrimmedCurve.Unwrap("other", other), Matrix.Unwrap("trans", trans)))
		{
		}
		/// <summary>
		/// The bounds are trimmed against the unwrapped core curve. The reversed flag is only
		/// stored here and is not passed to the core trimmed curve.
		/// </summary>
		internal CurveSegment(Curve curve, Interval bounds, bool reversed) : base(new OblaLio.Geometry.TrimmedCurve(Curve.Unwrap("curve", curve), Interval.Unwrap("bounds", bounds)))
		{
			this.reversed = reversed;
		}
		/// <summary>
		/// Wraps an existing core trimmed curve. Reversed keeps its default of false.
		/// </summary>
		internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject) : base(subject)
		{
		}
		internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject, bool reversed) : base(subject)
		{
			this.reversed = reversed;
		}
		OblaLio.Geometry.ITrimmedCurve RawSubject
		{
			get
			{
				// The base class stores the subject untyped, so this cast assumes every
				// constructor passed a core ITrimmedCurve.
				return ((OblaLio.Geometry.ITrimmedCurve)base.RawSubject);
			}
		}
		OblaLio.Geometry.ITrimmedCurve Subject
		{
			get
			{
				// All members read the subject through this property, so any later change to how
				// the subject is reached goes in this one place.
				return this.RawSubject;
			}
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a portion of the specified curve.
		/// </summary>
		/// <param name="curve">The curve to use.</param>
		/// <param name="bounds">An interval specifying the extent of the curve.</param>
		public static CurveSegment Create(Curve curve, Interval bounds)
		{
			// Defaults to the forward sense, the same as passing false to the three-argument
			// overload.
			return Create(curve, bounds, false);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a portion of the specified curve.
		/// </summary>
		/// <param name="curve">The curve to use.</param>
		/// <param name="bounds">An interval specifying the extent of the curve.</param>
		/// <param name="reversed">Whether the curve's parametrisation should be in the reverse sense (left-handed)</param>
		public static CurveSegment Create(Curve curve, Interval bounds, bool reversed)
		{
			return Static.Create(curve, bounds, reversed);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for an entire curve.
		/// </summary>
		/// <param name="curve">The curve to use.</param>
		/// <exception cref="System.ArgumentException">The curve has infinite parameterization</exception>
		public static CurveSegment Create(Curve curve)
		{
			return Static.Create(curve);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a portion of a line defined by two points.
		/// </summary>
		/// <param name="start">The start position of the line around which the curve is created.</param>
		/// <param name="end">The end position of the line around which the curve is created.</param>
		/// <returns>The curve segment, or null if the start and end points are coincident.</returns>
		public static CurveSegment Create(Point start, Point end)
		{
			return Static.Create(start, end);
		}
		/// <summary>
		/// Creates a <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for each line defined by a pair of points.
		/// </summary>
		/// <param name="listOfPointPairs">The start and end positions of the lines.</param>
		/// <returns>The curve segments, with null entries where the two points of a pair are coincident.</returns>
		public static IList<CurveSegment> Create(IList<Tuple<Point, Point>> listOfPointPairs)
		{
			return Static.Create(listOfPointPairs);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a line represented by a <see cref="OblaLio.Api.V23.Geometry.LineSegment"/> structure.
		/// </summary>
		/// <param name="segment">The line segment from which the curve is created.</param>
		public static CurveSegment Create(LineSegment segment)
		{
			// Delegates to the two-point overload, so a degenerate segment with equal ends returns
			// null rather than throwing.
			return Create(segment.Start, segment.End);
		}
		/// <summary>
		/// Creates an arc from its center point, starting point, ending point, and axis.
		/// </summary>
		/// <param name="center">The arc's center point.</param>
		/// <param name="start">The arc's starting point.</param>
		/// <param name="end">The arc's ending point.</param>
		/// <param name="axis">The axis the arc is on.</param>
		public static ITrimmedCurve CreateArc(Point center, Point start, Point end, Direction axis)
		{
			return Static.CreateArc(center, start, end, axis);
		}
		/// <summary>
		/// Creates a helix at the specified height, from the specified axis line, pitch, taper angle, and rotation sense.
		/// </summary>
		/// <param name="axis">The line that defines the axis.</param>
		/// <param name="startPoint">The base point for the edge.</param>
		/// <param name="height">The height of the helix cylinder.</param>
		/// <param name="pitch">The distance between each turn of the helix.</param>
		/// <param name="taperAngle">The angle of the helix's profile.</param>
		/// <param name="sense">The rotation sense: clockwise or counter clockwise.</param>
		public static ITrimmedCurve CreateHelix(Line axis, Point startPoint, double height, double pitch, double taperAngle, CircularSense sense)
		{
			return Static.CreateHelix(axis, startPoint, height, pitch, taperAngle, sense);
		}
		/// <summary>
		/// Projects the provided 3D point onto the curve.
		/// </summary>
		/// <param name="point">The 3D point to project.</param>
		/// <returns>A <see cref="OblaLio.Api.V23.Geometry.CurveEvaluation"/> holding the closest
		/// 3D point to that specified on the curve, its direction, and curvature. For more
		/// information, see <see cref="OblaLio.Api.V23.Geometry.CurveEvaluation"/>.</returns>
		public CurveEvaluation ProjectPoint(Point point)
		{
			// Runs directly on the caller's thread and does not go through RemoteObject.Result
			// like the other queries do.
			return new CurveEvaluation(((OblaLio.Geometry.IHasCurve)this.Subject).ProjectPoint(Point.Unwrap("point", point)));
		}
		/// <summary>
		/// Gets the first and last parameter for the curve.
		/// </summary>
		public Interval Bounds
		{
			get
			{
				return Interval.Wrap(this.Subject.Interval);
			}
		}
		/// <summary>
		/// Gets the length of the curve.
		/// </summary>
		public double Length
		{
			get
			{
				// The core length is made non-negative, so a segment whose interval runs backwards
				// still reports a positive length.
				return Math.Abs(this.Subject.Length);
			}
		}
		/// <summary>
		/// Gets the point at the start of the curve.
		/// </summary>
		public Point StartPoint
		{
			get
			{
				return Point.Wrap(this.Subject.StartPoint);
			}
		}
		/// <summary>
		/// Gets the point at the end of the curve.
		/// </summary>
		public Point EndPoint
		{
			get
			{
				return Point.Wrap(this.Subject.EndPoint);
			}
		}
		/// <summary>
		/// Intersects a given curve segment with this curve segment.
		/// </summary>
		/// <param name="segment">The <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> with which to check for intersections.</param>
		/// <returns>An immutable collection of <see cref="OblaLio.Api.V23.Geometry.IntPoint{T1, T2}"/> storing <see cref="OblaLio.Api.V23.Geometry.CurveEvaluation"/> parameters for each intersection this curve segment has with the given curve segment.</returns>
		public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(OblaLio.Api.V23.Geometry.ITrimmedCurve segment)
		{
			// The null check runs on the caller's thread before any remote call, so a null
			// argument fails fast with the parameter named.
			Argument.ObjectIsNotNull("segment", segment);
			return RemoteObject.Result<ICollection<IntPoint<CurveEvaluation, CurveEvaluation>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.IntersectCurve(this.Subject, TrimmedCurve.Unwrap("segment", segment));
			}
			);
		}
		/// <summary>
		/// Returns curve segments from an offset curve segment of this curve segment.
		/// </summary>
		/// <param name="plane">The <see cref="OblaLio.Api.V23.Geometry.Plane"/> containing this curve segment.</param>
		/// <param name="distance">The distance to offset this curve segment from.</param>
		/// <returns>The offset of this curve segment.</returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,System.Double,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> Offset(Plane plane, double distance)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.Offset(this.Subject, Plane.Unwrap("plane", plane), distance);
			}
			);
		}
		/// <summary>
		/// Returns curve segments from an offset curve segment of this curve segment.
		/// </summary>
		/// <param name="plane">The <see cref="OblaLio.Api.V23.Geometry.Plane"/> containing this curve segment.</param>
		/// <param name="helpPoint">A <see cref="OblaLio.Api.V23.Geometry.CurveParam"/> indicating the help point defined for this curve segment.</param>
		/// <returns>The offset of this curve segment.</returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,System.Double)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,System.Double,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				// helpPoint is a CurveParam and its Curve is unwrapped inside the lambda, so a
				// helpPoint with a null curve fails when the call runs, not at the argument check.
				return TrimmedCurveHelper.Offset(this.Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param);
			}
			);
		}
		/// <summary>
		/// Returns curve segments from a chain-offset curve segment of this curve segment.
		/// </summary>
		/// <param name="plane">The <see cref="OblaLio.Api.V23.Geometry.Plane"/> containing this curve segment.</param>
		/// <param name="distance">The distance to offset this curve segment from.</param>
		/// <param name="others">The other <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> that are part of the chain offset set.</param>
		/// <param name="cornerType">The type of <see cref="OblaLio.Api.V23.Geometry.OffsetCornerType"/> used to define the ends of the offset curve segment.</param>
		/// <returns>The offset of this curve segment.</returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,System.Double)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> others, OffsetCornerType cornerType)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.OffsetChain(this.Subject, Plane.Unwrap("plane", plane), distance, TrimmedCurve.Unwrap("others", others), cornerType);
			}
			);
		}
		/// <summary>
		/// Returns curve segments from a chain-offset curve segment of this curve segment.
		/// </summary>
		/// <param name="plane">The <see cref="OblaLio.Api.V23.Geometry.Plane"/> containing this curve segment.</param>
		/// <param name="helpPoint">A <see cref="OblaLio.Api.V23.Geometry.CurveParam"/> indicating the help point defined for this curve segment.</param>
		/// <param name="others">The other <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> that are part of the chain offset set.</param>
		/// <param name="cornerType">The type of <see cref="OblaLio.Api.V23.Geometry.OffsetCornerType"/> used to define the ends of the offset curve segment.</param>
		/// <returns>The offset of this curve segment.</returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,System.Double)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.Offset(OblaLio.Api.V23.Geometry.Plane,OblaLio.Api.V23.Geometry.CurveParam)"/>
		/// <seealso cref="OblaLio.Api.V23.Geometry.CurveSegment.OffsetChain(OblaLio.Api.V23.Geometry.Plane,System.Double,ICollection{OblaLio.Api.V23.Geometry.ITrimmedCurve},OblaLio.Api.V23.Geometry.OffsetCornerType)"/>
		public ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> OffsetChain(Plane plane, OblaLio.Api.V23.Geometry.CurveParam helpPoint, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> others, OffsetCornerType cornerType)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.OffsetChain(this.Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param, TrimmedCurve.Unwrap("others", others), cornerType);
			}
			);
		}
		/// <summary>
		/// Returns curve segments that approximate this curve segment within a tolerance.
		/// </summary>
		/// <param name="tolerance">The maximum tolerable distance between the actual curve segment and the approximation.</param>
		/// <param name="others">The bounding curve segments on either side of this curve segment.</param>
		/// <param name="method">A <see cref="OblaLio.Api.V23.Geometry.FitMethod"/> indicating which approximation method to use.</param>
		/// <returns>An immutable set of <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> .</returns>
		public IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> others, FitMethod method)
		{
			// Zero or negative tolerance is rejected before the call is dispatched. The call uses
			// ImmutableValue access, unlike the Read access of the other queries.
			Argument.LengthIsPositive("tolerance", tolerance);
			return RemoteObject.Result<IList<ITrimmedCurve>>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.ApproximateChain(this.Subject, tolerance, TrimmedCurve.Unwrap("others", others), method);
			}
			);
		}
		/// <summary>
		/// Returns the longest fragment between the given cuts of the curve segment that contains the given curve segment.
		/// </summary>
		/// <param name="param">The parameter defining the fragment within the curve segment.</param>
		/// <param name="cuts">The cuts on the curve segment.</param>
		/// <returns>A <see cref="OblaLio.Api.V23.Geometry.SelectFragmentResult"/> that indicates the status of the result and contains the resulting segment.</returns>
		public SelectFragmentResult SelectFragment(double param, ICollection<OblaLio.Api.V23.Geometry.ITrimmedCurve> cuts)
		{
			// There are no argument checks here; a null cuts collection reaches
			// TrimmedCurve.Unwrap inside the call.
			return RemoteObject.Result<SelectFragmentResult>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.SelectFragment(this.Subject, param, TrimmedCurve.Unwrap("cuts", cuts));
			}
			);
		}
		/// <summary>
		/// Returns a list of points that approximate the curve.
		/// </summary>
		/// <param name="options">The polyline options to apply.</param>
		/// <returns>A set of <see cref="OblaLio.Api.V23.Geometry.Point"/> objects.</returns>
		public IList<Point> GetPolyline(PolylineOptions options)
		{
			// Runs synchronously on the caller's thread. The options are converted to the core
			// form before the call.
			return Point.Wrap(this.Subject.GetPolyline(PolylineOptionsHelper.ToInternal(options)));
		}
		/// <summary>
		/// Checks if a given curve segment has the same path as another curve segment.
		/// </summary>
		/// <param name="other">The curve segment to test.</param>
		/// <returns>Returns true if both curve segments have the same path; otherwise, returns false.</returns>
		public bool IsCoincident(OblaLio.Api.V23.Geometry.ITrimmedCurve other)
		{
			Argument.ObjectIsNotNull("other", other);
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.IsCoincident(this.Subject, TrimmedCurve.Unwrap("other", other));
			}
			);
		}
		/// <summary>
		/// Projects a curve segment onto a given plane.
		/// </summary>
		/// <param name="plane">The plane to project onto.</param>
		/// <returns>Returns the projected curve.</returns>
		public OblaLio.Api.V23.Geometry.ITrimmedCurve ProjectToPlane(Plane plane)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result<OblaLio.Api.V23.Geometry.ITrimmedCurve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurveHelper.ProjectToPlane(this.Subject, Plane.Unwrap("plane", plane));
			}
			);
		}
		/// <summary>
		/// Gets the underlying curve geometry.
		/// </summary>
		public Curve Geometry
		{
			get
			{
				return Curve.Wrap(this.Subject.Curve);
			}
		}
		/// <summary>
		/// Returns the closest separation between this curve segment and another shape.
		/// </summary>
		/// <param name="other">The object to check against.</param>
		/// <returns>The closest separation between this object and the specified <paramref name="other"/>.</returns>
		public Separation GetClosestSeparation(ITrimmedGeometry other)
		{
			return RemoteObject.Result<Separation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				// This passes the wrapper, not the core subject, so the helper can reach both
				// sides through IHasSeparationData.
				return TrimmedGeometryHelper.GetClosestSeparation((OblaLio.Api.V23.Geometry.ITrimmedGeometry)this, other);
			}
			);
		}
		/// <inheritdoc cref="IShape.Geometry" />
		Geometry IShape.Geometry
		{
			get
			{
				return this.Geometry;
			}
		}
		/// <summary>
		/// Gets the geometry of this shape as a subclass of <see cref="OblaLio.Api.V23.Geometry.Geometry"/>. If this shape does not wrap geometry of
		/// the given type, a null reference is returned. 
		/// </summary>
		/// <typeparam name="TFilter">The type of geometry to check for.</typeparam>
		/// <returns>The geometry of this shape, or null if the geometry of this shape is of a different type.</returns>
		/// <seealso cref="OblaLio.Api.V23.Geometry.IShape.Geometry" />
		public TFilter GetGeometry<TFilter>() where TFilter : Geometry 
		{
			// The cast through object lets "as" work on a generic type parameter. A geometry of
			// any other type yields null instead of throwing.
			return (object) this.Geometry as TFilter;
		}
		/// <summary>
		/// Gets whether this curve segment is parameterised in the reverse sense (with a left-handed Coordinate system) to the underlying curve
		/// segment geometry. Not all curve segments are reversed.
		/// </summary>
		public bool IsReversed
		{
			get
			{
				return reversed;
			}
		}
		/// <inheritdoc cref="IBounded.GetBoundingBox(OblaLio.Api.V23.Geometry.Matrix)" />
		public Box GetBoundingBox(Matrix trans)
		{
			// Defaults to a non-tight box, which may be looser than the curve.
			return this.GetBoundingBox(trans, false);
		}
		/// <inheritdoc cref="IBounded.GetBoundingBox(OblaLio.Api.V23.Geometry.Matrix,System.Boolean)" />
		public Box GetBoundingBox(Matrix trans, bool tight)
		{
			return RemoteObject.Result<Box>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)this.Subject, trans, tight);
			}
			);
		}
		/// <summary>
		/// Returns a point on the geometry that has the extreme value when projected along the specified directions, respectively.
		/// </summary>
		/// <param name="dirA">The major direction. The returned point has the extreme value along this direction. This direction must not be a zero direction.</param>
		/// <param name="dirB">The first minor direction. This direction must not be a zero direction and be perpendicular to dirA.</param>
		/// <param name="dirC">Second minor direction. This direction must not be a zero direction and be perpendicular to dirA and dirB.</param>
		public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
		{
			// The three directions must each be non-zero and pairwise perpendicular. All six
			// checks run before dispatch, so bad input never reaches the core.
			Argument.DirectionIsNotZero("dirA", dirA);
			Argument.DirectionIsNotZero("dirB", dirB);
			Argument.DirectionIsNotZero("dirC", dirC);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
			Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
			return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				OblaLio.Geometry.Point3D result0;
				if (!this.Subject.TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out result0))
					throw Error.OperationFailed;
				
				return Point.Wrap(result0);
			}
			);
		}
		/// <inheritdoc cref="OblaLio.Api.V23.Geometry.ISpatial.ProjectPoint(OblaLio.Api.V23.Geometry.Point)" />
		Point ISpatial.ProjectPoint(Point point)
		{
			return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return SpatialHelper.ProjectPoint(this.Subject, point);
			}
			);
		}
		/// <inheritdoc cref="OblaLio.Api.V23.Geometry.ISpatial.ContainsPoint(OblaLio.Api.V23.Geometry.Point)" />
		public bool ContainsPoint(Point point)
		{
			return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => 
			{
				return SpatialHelper.ContainsPoint(this.Subject, point);
			}
			);
		}
		/// <inheritdoc />
		TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
		{
			get
			{
				// The subject is handed over with an identity transform because the wrapper
				// applies no placement of its own.
				return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>{ Transform = OblaLio.Geometry.Matrix.Identity, Data = this.Subject };
			}
		}
		/// <summary>
		/// Releases the resources used by the <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/>.
		/// </summary>
		public void Dispose()
		{
			RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => 
			{
				// A repeat call is a no-op, so calling Dispose twice is harmless.
				if (disposed)
					return;
				
				try
				{
					// The core subject is only disposed when it implements IDisposable. Otherwise
					// the call just marks this wrapper disposed.
					if ((this.Subject is IDisposable))
						(this.Subject as IDisposable).Dispose();
					this.disposed = true;
				}
				finally
				{
					// This runs even if the subject's Dispose throws. In that case disposed stays
					// false, so a later call will try again.
					GC.SuppressFinalize(this);
				}
			}
			);
		}
	}
	/// <summary>
	/// Do not use. Internal factory for the CurveSegmentStatic class.
	/// </summary>
	class CurveSegmentStatic : RemoteStatic
	{
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a portion of the specified curve.
		/// </summary>
		/// <param name="curve">The curve to use.</param>
		/// <param name="bounds">An interval specifying the extent of the curve.</param>
		/// <param name="reversed">Whether the curve's parametrisation should be in the reverse sense (left-handed)</param>
		public CurveSegment Create(Curve curve, Interval bounds, bool reversed)
		{
			Argument.ObjectIsNotNull("curve", curve);
			return RemoteObject.Result<CurveSegment>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				return new CurveSegment(curve, bounds, reversed);
			}
			);
		}
		/// <summary>
		/// Creates an immutable collection of <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> objects.
		/// </summary>
		/// <param name="listOfCurves">A list of <see cref="OblaLio.Api.V23.Geometry.Curve"/>, <see cref="OblaLio.Api.V23.Geometry.Interval"/> and
		/// a boolean affecting the orientation (left-handed).</param>
		IList<CurveSegment> Create(IList<Tuple<Curve, Interval, bool>> listOfCurves)
		{
			// Null entries in the list are allowed, but the list itself must not be null.
			Argument.ObjectIsNotNull("listOfCurves", listOfCurves);
			return RemoteObject.Result<IList<CurveSegment>>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				IList<CurveSegment> result0 = new List<CurveSegment>();
				foreach (Tuple<Curve, Interval, bool> curveBounds in listOfCurves)
				{
					// A null curve produces a null slot, so the output stays index-aligned with
					// the input. The pair overload relies on this.
					if (curveBounds.Item1 == null)
						result0.Add(null);
					else
						result0.Add(new CurveSegment(curveBounds.Item1, curveBounds.Item2, curveBounds.Item3));
				}
				return result0;
			}
			);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for an entire curve.
		/// </summary>
		/// <param name="curve">The curve to use.</param>
		/// <exception cref="System.ArgumentException">The curve has infinite parameterization</exception>
		public CurveSegment Create(Curve curve)
		{
			Argument.ObjectIsNotNull("curve", curve);
			return RemoteObject.Result<CurveSegment>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				var curveParam = curve.Parameterization.Bounds;
				
				// An open end on either side means the curve is infinite, so no finite segment can
				// cover the whole of it.
				if (!curveParam.Start.HasValue || !curveParam.End.HasValue)
					throw new System.ArgumentException("The curve has infinite parameterization.");
				
				// The whole parameter range is used in the forward sense. For example, bounds of
				// [0, 2π] give the segment [0, 2π].
				return new CurveSegment(curve, Interval.Create(curveParam.Start.Value, curveParam.End.Value), false);
			}
			);
		}
		/// <summary>
		/// Creates a new <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for a portion of a line defined by two points.
		/// </summary>
		/// <param name="start">The start position of the line around which the curve is created.</param>
		/// <param name="end">The end position of the line around which the curve is created.</param>
		public CurveSegment Create(Point start, Point end)
		{
		    Vector vec = end - start;
		    Direction dir = vec.Direction;
			
		    // Coincident points give a zero direction, and then null is returned instead of a
		    // degenerate line.
		    if ( dir.IsZero )
			return null;
			
			// The line is parameterized by distance from start. For example, from (0,0,0) to
			// (3,4,0) the interval is [0, 5], so the parameter equals arc length.
			return Create(Line.Create( start, dir ), Interval.Create( 0, vec.Magnitude ), false );
		}
		/// <summary>
		/// Creates a <see cref="OblaLio.Api.V23.Geometry.CurveSegment"/> for each line defined by a pair of points.
		/// </summary>
		/// <param name="listOfPairs">The start and end positions of the lines.</param>
		public IList<CurveSegment> Create(IList<Tuple<Point,Point>> listOfPairs)
		{
			var result = new List<Tuple<Curve, Interval, bool>>();
		
			foreach (var tuple in listOfPairs)
			{
				Vector vec = tuple.Item2 - tuple.Item1;
				Direction dir = vec.Direction;
			
				// A zero-length pair becomes a null-curve entry rather than being skipped, which
				// keeps result positions matching the input pairs.
				if ( !dir.IsZero )
					result.Add ( new Tuple<Curve, Interval, bool>(Line.Create( tuple.Item1, dir ), Interval.Create( 0, vec.Magnitude ), false ));
				else
					result.Add ( new Tuple<Curve, Interval, bool>(null, Interval.Create( 0, vec.Magnitude ), false ));
			}
			
			return Create(result);
		}
		/// <summary>
		/// Creates an arc from its center, start point, end point, and axis.
		/// </summary>
		/// <param name="center">Center of the arc.</param>
		/// <param name="start">Start point of the arc.</param>
		/// <param name="end">End point of the arc.</param>
		/// <param name="axis">Axis of the arc.</param>
		public ITrimmedCurve CreateArc(Point center, Point start, Point end, Direction axis)
		{
			// There is no argument check before dispatch; the Unwrap calls validate the arguments
			// inside the call.
			return RemoteObject.Result<ITrimmedCurve>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				return TrimmedCurve.Wrap(new OblaLio.Geometry.Arc(Point.Unwrap("center", center), Point.Unwrap("start", start), Point.Unwrap("end", end), Direction.Unwrap("axis", axis)));
			}
			);
		}
		/// <summary>
		/// Creates a helix at the specified height, from the specified axis line, pitch, taper angle, rotation sense, and the base point. 
		/// </summary>
		/// <param name="axis">Axis of the helix.</param>
		/// <param name="startPoint">Base point for the edge.</param>
		/// <param name="height">Height of the helix cylinder.</param>
		/// <param name="pitch">Distance between turns of the helix.</param>
		/// <param name="taperAngle">Taper angle of the helix.</param>
		/// <param name="sense">Rotation sense of the helix.</param>
		public ITrimmedCurve CreateHelix(Line axis, Point startPoint, double height, double pitch, double taperAngle, CircularSense sense)
		{
			return RemoteObject.Result<ITrimmedCurve>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any, () => 
			{
				var a0 = Line.Unwrap("axis", axis);
				var p1 = Point.Unwrap("startPoint", startPoint);
				bool _sense;
				
				// The core takes a boolean in which true means clockwise. Any unrecognized enum
				// value falls back to counter-clockwise.
				switch(sense)
				{
					case CircularSense.Clockwise:
						_sense = true;
						break;
					case CircularSense.CounterClockwise:
						_sense = false;
						break;
					default:
						_sense = false;
						break;
				}
				
				// The final argument is passed as a fixed false.
				var trimmedCurve = OblaLio.Commands.RevolveHelixFacesCommand.GetTrajectory(p1, a0, height, pitch, taperAngle, _sense, false);
				return TrimmedCurve.Wrap(trimmedCurve);
			}
			);
		}
	}
}

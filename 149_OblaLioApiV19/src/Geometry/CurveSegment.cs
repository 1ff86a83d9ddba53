using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Api.V19.Extensibility;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    /// <summary>
    /// Represents a portion of the <see cref="Curve"/>.
    /// </summary>
    [DebuggerDisplay("Type = {Geometry.GetType()}  StartPoint = ({StartPoint.X}, {StartPoint.Y}, {StartPoint.Z}), EndPoint = ({EndPoint.X}, {EndPoint.Y}, {EndPoint.Z})")]
    public class CurveSegment : Base, ITrimmedCurve, IHasSeparationData
    {
        /// <summary>
        /// Stored only by the constructors that take it. Every other constructor leaves it false.
        /// </summary>
        private readonly bool reversed;

        #region Internal
        #region Factory methods
        /// <summary>
        /// Created on first use of Static and then reused for every later Create call.
        /// </summary>
        private static CurveSegmentStatic factory;

        private static CurveSegmentStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CurveSegmentStatic>()); }
        }

        #region Operators
		/// <summary>
		/// CurveSegment multiplication operator.
		/// </summary>
		public static CurveSegment operator *(Matrix trans, CurveSegment segment)
		{
			// A null segment gives null rather than throwing.
			if (segment != null)
				return segment.CreateTransformedCopy(trans);
			return null;
		}

        ///<summary>
        /// Creates a copy of this curve segment transformed by the specified transformation.
        ///</summary>
        ///<param name="trans">Transformation in which the copy is applied.</param>
        ///<returns>The transformed object.</returns>
        public CurveSegment CreateTransformedCopy(Matrix trans) { return new CurveSegment(new CurveSegment(this, trans).Subject, reversed); }
        #endregion
        ///<summary>
        /// Creates the reverse of this curve segment; that is, it joins the same points but
        /// the start and end are swapped.
        ///</summary>
        public CurveSegment CreateReversedCopy() { return new CurveSegment(OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(TrimmedCurve.Unwrap("this", this))); }
		/// <summary>
		/// Builds a new kernel trimmed curve under the transformation. The source segment is left
		/// unchanged.
		/// </summary>
		internal CurveSegment(ITrimmedCurve other, Matrix trans) : base(OblaLio.Geometry.TrimmedCurve.Create(TrimmedCurve.Unwrap("other", other), Matrix.Unwrap("trans", trans))) { }
        /// <summary>
        /// The bounds are passed to the kernel trimmed curve as given. The reversed flag is kept
        /// only on this wrapper.
        /// </summary>
        internal CurveSegment(Curve curve, Interval bounds, bool reversed)
            : base(new OblaLio.Geometry.TrimmedCurve(Curve.Unwrap("curve", curve),
                                 Interval.Unwrap("bounds", bounds)))
        {
            this.reversed = reversed;
        }

        internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject) : base(subject) { }
        internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject, bool reversed) : base(subject){this.reversed = reversed;}

        /// <summary>
        /// Hides the base RawSubject with a typed view. The cast assumes every constructor passes
        /// an ITrimmedCurve.
        /// </summary>
        private new OblaLio.Geometry.ITrimmedCurve RawSubject
        {
            get { return (OblaLio.Geometry.ITrimmedCurve)base.RawSubject; }
        }

        private OblaLio.Geometry.ITrimmedCurve Subject
        {
            get { return RawSubject; }
        }
        #endregion
		#region Factory methods

        /// <summary>
        /// Creates a new curve segment from the specified curve and parameter values.
        /// </summary>
        public static CurveSegment Create(Curve curve, Interval bounds)
        {
            // Same as the three-argument overload with reversed set to false.
            return Static.Create(curve, bounds, false);
        }

        /// <summary>
        /// Creates a new curve segment from the specified curve and parameter values.
        /// </summary>
        public static CurveSegment Create(Curve curve, Interval bounds, bool reversed)
        {
            return Static.Create(curve, bounds, reversed);
        }


        /// <summary>
        /// Creates a new curve segment from the specified curve.
        /// </summary>
        public static CurveSegment Create(Curve curve)
        {
            // Works only for curves whose parameterization has both bounds finite; see
            // CurveSegmentStatic.Create(Curve).
            return Static.Create(curve);
        }
		#endregion

        /// <summary>
        /// Returns null when the two points coincide.
        /// </summary>
        public static CurveSegment Create(Point start, Point end)
        {
            return Static.Create(start, end);
        }

        /// <summary>
        /// Creates a new curve segment from the specified line segment.
        /// </summary>
        public static CurveSegment Create(LineSegment segment)
        {
            // Only the end points of the line segment are used, so coincident ends also give null
            // here.
            return Create(segment.Start, segment.End);
        }

        /// <summary>
        /// Creates a new curve segment circular arc from the specified arguments. 
        /// </summary>
		public static ITrimmedCurve CreateArc(Point center, Point start, Point end, Direction axis)
        {
			// Returns the ITrimmedCurve interface rather than a CurveSegment, because the result
			// comes from TrimmedCurve.Wrap.
			return Static.CreateArc(center, start, end, axis);
        }

		/// <summary>
		/// Sense is turned into a clockwise flag before the kernel trajectory is built.
		/// </summary>
		public static ITrimmedCurve CreateHelix(Line axis, Point startPoint, double height, double pitch, double taperAngle, CircularSense sense)
        {
            return Static.CreateHelix(axis, startPoint, height, pitch, taperAngle, sense);
        }
        #endregion

        /// <summary>
        /// Orthogonal projection of the supplied point.
        /// </summary>
        public CurveEvaluation ProjectPoint(Point point)
        {
            return new CurveEvaluation(Subject.ProjectPoint(Point.Unwrap("point", point)));
        }

        /// <summary>
        /// Returns the parameter bounds of the curve segment.
        /// </summary>
		public Interval Bounds { get { return Interval.Wrap(Subject.Interval); } }

        /// <summary>
        /// The absolute value keeps the length non-negative for a backwards interval.
        /// </summary>
        public double Length { get { return Math.Abs(Subject.Length); } }

        public Point StartPoint { get { return Point.Wrap(Subject.StartPoint); } }
        
        public Point EndPoint { get { return Point.Wrap(Subject.EndPoint); } }

        ///<summary>
        /// Returns a list of points of intersection between this curve segment and other, and also the evaluation on each segment.
        ///</summary>
        ///<returns>A list of <see cref="IntPoint&lt;TEvaluationA,TEvaluationB&gt;"/>.</returns>
        public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            // Checked on the calling thread before the work is queued.
            Argument.ObjectIsNotNull("segment", segment);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.IntersectCurve(Subject,
                                                                                  TrimmedCurve.Unwrap("segment", segment));
                                     });
        }

        ///<summary>
        /// Offsets a curve segment in a plane.
        ///</summary>
        ///<param name="plane">The plane to offset in.</param>
        ///<param name="distance">Offsetting distance.</param>
        ///<returns>A list of <see cref="ITrimmedCurve">ITrimmedCurves</see> reflecting the result which is normally one segment; if the 
        /// curve is an arc of more that 180 degrees it is possible to get an inward offset that is two disconnected curves.
        /// Since the algorithm requires each segment to move in a uniform and consistent direction it may detect the problem
        /// and return a simpler result. You can resolve this into a connected ITrimmedCurve if you need to. An empty list
        /// or null may be returned if the offset fails or is degenerate. No attempt is made to handle corners properly.
        /// See <see cref="OffsetChain(Plane, double, ICollection&lt;ITrimmedCurve&gt;, OffsetCornerType)">OffsetChain()</see>.</returns>
        public ICollection<ITrimmedCurve> Offset(Plane plane, double distance)
        {
            // Only the plane is checked for null. A zero or negative distance goes to the offset
            // routine unchanged.
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.Offset(Subject,
                                                                                  Plane.Unwrap("plane", plane), distance);
                                     });
        }

        ///<summary>
        /// Offsets a curve segment in a plane.
        ///</summary>
        /// <remarks>
        /// This version of the method offsets each curve individually; an offset intersection algorithm is not provided since it is so
        /// sensitive to parameterization that such results are often misleading. Regarding direction: for closed curves with no clearly
        /// inward or outward direction, the offset curves returned will be the same type as the input. The helpPoint is needed for offsets
        /// where there are multiple valid solutions. For example, an inward offset of the same radius as a circle is impossible
        /// mathematically, but an inward offset of a bit more than twice the circle radius would be a useful result in the direction of
        /// the circle center. The help point needn't be precise; for example, picking a vertex at the center of the closed region being
        /// corded off is often sufficient.
        ///</remarks>
        ///<param name="plane">The plane to offset in.</param>
        ///<param name="helpPoint"><see cref="CurveParam">CurveParam</see> to help the algorithm.</param>
        ///<returns>A list of <see cref="ITrimmedCurve">ITrimmedCurves</see> reflecting the result which is normally one segment; if the 
        /// curve is an arc of more that 180 degrees it is possible to get an inward offset that is two disconnected curves.
        /// Since the algorithm requires each segment to move in a uniform and consistent direction it may detect the problem
        /// and return a simpler result. You can resolve this into a connected ITrimmedCurve if you need to. An empty list
        /// or null may be returned if the offset fails or is degenerate. No attempt is made to handle corners properly.
        /// See <see cref="OffsetChain(Plane, CurveParam, ICollection&lt;ITrimmedCurve&gt;, OffsetCornerType)">OffsetChain()</see>.</returns>
        public ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint)
        {
            // The plane is checked for null here. helpPoint.Curve is checked when it is unwrapped
            // inside the queued work.
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.Offset(Subject,
                                                                                  Plane.Unwrap("plane", plane),
                                                                                  Curve.Unwrap("helpPoint", helpPoint.Curve),
                                                                                  helpPoint.Param);
                                     });
        }

        ///<summary>
        /// Offsets a curve segment in a plane, maintaining connectivity with other contiguous curves.
        ///</summary>
        /// <remarks>
        /// This (slow) version maintains connectivity relative to any curve segments in the others parameter that may be contiguous
        /// endpoints; the comparison is on the start and end points of the others parameter ICollection.
        /// Therefore it is recommended that you present the curves from other in contiguous order. There is a trivial case in which
        /// the algorithm suffers when paired with the (quickly) maintained connectivity; two curves may connect improperly if there
        /// is a risk that after offset they may intersect beyond their original ends (e.g. 180 degree arc connected
        /// directly to another 180 degree arc which is then offset into one circle.) Checking for overlaps would entail additional
        /// complexity which we feel is unwarranted; this algorithm is the quick fix for the majority of input conditions.
        /// </remarks>
        ///<param name="plane">The plane to offset in.</param>
        ///<param name="distance">Offsetting distance.</param>
        ///<param name="others">Any curve segments that are likely to have contiguous join points with these segments.</param>
        ///<param name="cornerType">This is only applied to curves that would not connect to the curve in others that would
        /// normally join the curve; in those cases the chosen type is applied. This will also be false in cases of total psuedo
        /// connectivity such as the two half circles offset into a full circle as explained above.</param>
        ///<returns>A list of <see cref="ITrimmedCurve">ITrimmedCurves</see> reflecting the result which is normally one segment; if the 
        /// curve is an arc of more that 180 degrees it is possible to get an inward offset that is two disconnected curves.
        /// Since the algorithm requires each segment to move in a uniform and consistent direction it may detect the problem
        /// and return a simpler result. You can resolve this into a connected ITrimmedCurve if you need to. Null is possible
        /// if no slightly shorter version of the original curve exists (such as a tiny arc offset outwards isn't a flattening
        /// of a circle that is slightly larger.) Simple lines for example cannot have their points moved (as their parameterization
        /// is actually for points rather than parameters) that is why arcs work but lines would not; they are always of zero 
        /// length and so there can never be a valid shorter version. </returns>
        public ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            // The plane is checked for null here. The `others` collection is unwrapped inside the
            // queued work, and each element is checked there.
            Argument.ObjectIsNotNull("plane", plane);

            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.OffsetChain(Subject,
                                                                                  Plane.Unwrap("plane", plane), distance,
                                                                                  TrimmedCurve.Unwrap("others", others), cornerType);
                                     });
        }

        ///<summary>
        /// Offsets a curve segment in a plane, maintaining connectivity with other contiguous curves.
        ///</summary>
        /// <remarks>
        /// This (slow) version maintains connectivity relative to any curve segments in the others parameter that may be contiguous
        /// endpoints; the comparison is on the start and end points of the others parameter ICollection.
        /// Therefore it is recommended that you present the curves from other in contiguous order. There is a trivial case in which
        /// the algorithm suffers when paired with the (quickly) maintained connectivity; two curves may connect improperly if there
        /// is a risk that after offset they may intersect beyond their original ends (e.g. 180 degree arc connected
        /// directly to another 180 degree arc which is then offset into one circle.) Checking for overlaps would entail additional
        /// complexity which we feel is unwarranted; this algorithm is the quick fix for the majority of input conditions.
        /// The helpPoint is needed for offsets where there are multiple valid mathematical solutions. For example, 
        /// an inward offset of the same radius as a circle is impossible mathematically, but an inward offset of a bit more than twice 
        /// the circle radius would be a useful result in the direction of the circle center. The help point needn't be precise; for 
        /// example, picking a vertex at the center of the closed region being corded off is often sufficient.
        ///</remarks>
        ///<param name="plane">The plane to offset in.</param>
        ///<param name="helpPoint">Helpful point to help disambiguate offsetting curve ends.</param>
        ///<param name="others">Any curve segments that are likely to have contiguous join points with these segments.</param>
        ///<param name="cornerType">This is only applied to curves that would not connect to the curve in others that would
        /// normally join the curve; in those cases the chosen type is applied. This will also be false in cases of total psuedo
        /// connectivity such as the two half circles offset into a full circle.</param>
        ///<returns>A list of <see cref="ITrimmedCurve">ITrimmedCurves</see> reflecting the result which is normally one segment; if the 
        /// curve is an arc of more that 180 degrees it is possible to get an inward offset that is two disconnected curves.
        /// Since the algorithm requires each segment to move in a uniform and consistent direction it may detect the problem
        /// and return a simpler result. You can resolve this into a connected ITrimmedCurve if you need to. Null is possible
        /// if no slightly shorter version of the original curve exists (such as a tiny arc offset outwards isn't a flattening
        /// of a circle that is slightly larger.) Simple lines for example cannot have their points moved (as their parameterization
        /// is actually for points rather than parameters) that is why arcs work but lines would not; they are always of zero 
        /// length and so there can never be a valid shorter version. </returns>
        public ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
        {
            // The plane is checked for null here. Both helpPoint.Curve and the `others` collection
            // are unwrapped inside the queued work.
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.OffsetChain(Subject,
                                                                                  Plane.Unwrap("plane", plane), 
                                                                                  Curve.Unwrap("helpPoint", helpPoint.Curve),
                                                                                  helpPoint.Param,
                                                                                  TrimmedCurve.Unwrap("others", others), cornerType);
                                     });
        }

        /// <summary>
        /// Approximates the <see cref="ITrimmedCurve">curve</see> to chain of <see cref="CurveSegment">curve segments</see>, using geometric algorithms.
        /// </summary>
        /// <param name="tolerance">Maximum distance between given curve and fitted one.</param>
        /// <param name="others">Previously approximated curve segments in the chain, or 
        /// their reversed versions, in order to maintain continuity.</param>
        /// <param name="method">The method to be used.</param>
        /// <returns>A list of curve segments.</returns>
        /// <exception cref="T:System.ArgumentException"><paramref name="tolerance"/> is zero or negative.</exception>
        public IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<ITrimmedCurve> others, FitMethod method)
        {
            // A tolerance of zero or less throws here, before any work is queued, as the exception
            // doc states.
            Argument.LengthIsPositive("tolerance", tolerance);
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                                       delegate
                                           {
                                               return TrimmedCurveHelper.ApproximateChain(Subject, tolerance,
                                                                                                        TrimmedCurve.Unwrap("others", others),
                                                                                                        method);
                                           });
        }

        /// <summary>
        /// Select the fragment of the curve
        /// </summary>
        /// <remarks>
        /// When the specified curves have a problem with the curve, for example, they don't make up a closed loop, 
        /// then the fragment is empty curve and the cutPos and cutErrors are set accordingly.
        /// </remarks>
        /// <param name="param">The point on the fragment</param>
        /// <param name="cuts">
        /// The curves that make up a loop together with the fragment.
        /// Must all be in the same/plane or on the same surface
        /// </param>
        public SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts)
        {
            // Neither argument is checked for null up front. The param value is passed unchanged.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                     delegate
                                     {
                                         return TrimmedCurveHelper.SelectFragment(Subject,
                                                                                  param,
                                                                                  TrimmedCurve.Unwrap("cuts", cuts));
                                     });
        }

        /// <summary>
        /// Returns a list of points along a bounded portion of the curve.
        /// </summary>
        public IList<Point> GetPolyline(PolylineOptions options) { return Point.Wrap(Subject.GetPolyline(PolylineOptionsHelper.ToInternal(options))); }

        /// <summary>
        /// Determines whether one curve or trimmedcurve is coincident
        /// with another.
        /// </summary>
        /// <param name="other">The other curve or trimmed curve.</param>
        /// <returns><c>true</c> if the curve is coincident, otherwise <c>false</c>.</returns>
        public bool IsCoincident(ITrimmedCurve other)
        {
            // Checked on the calling thread before the work is queued.
            Argument.ObjectIsNotNull("other", other);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return TrimmedCurveHelper.IsCoincident(Subject, TrimmedCurve.Unwrap("other", other)); });
        }

        /// <summary>
        /// Projects the curve onto a plane.
        /// </summary>
        ///<param name="plane">The plane.</param>
        /// <returns>The projected geometry.</returns>
        public ITrimmedCurve ProjectToPlane(Plane plane)
        {
            // Checked on the calling thread before the work is queued.
            Argument.ObjectIsNotNull("plane", plane);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return TrimmedCurveHelper.ProjectToPlane(Subject, Plane.Unwrap("plane", plane)); });
        }

        /// <summary>
        /// Returns the geometry that this object shapes.
        /// </summary>
        /// <remarks>If the geometry is shaped multiple times, it returns just the last shape.</remarks>
        public Curve Geometry { get { return Curve.Wrap(Subject.Curve); } }

        #region Separation Data
        /// <summary>
        /// Returns the closest separation between this curve segment and the specified trimmed geometry.
        /// </summary>
        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            // The other geometry is passed to the helper without a null check.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return TrimmedGeometryHelper.GetClosestSeparation((ITrimmedGeometry)this, other); });
        }

        /// <summary>
        /// The kernel subject is exposed with an identity transform, because a segment carries no
        /// placement of its own.
        /// </summary>
        TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
        {
            get
            {
                return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
                {
                    Transform = OblaLio.Geometry.Matrix.Identity,
                    Data = Subject
                };
            }
        }
        #endregion

        /// <summary>
        /// The explicit interface member forwards to the public Geometry property, so both return
        /// the same kind of wrapper.
        /// </summary>
        Geometry IShape.Geometry { get { return this.Geometry; } }

        /// <summary>
        /// Returns the geometry if it is of the specified type, otherwise <c>null</c>.
        /// </summary>
        public TFilter GetGeometry<TFilter>() where TFilter : Geometry
        {
            // The cast through object lets `as` work on the generic type. It yields null when the
            // underlying curve is some other kind.
            return (object)this.Geometry as TFilter;
        }

        /// <summary>
        /// Whether the curve segment is reversed.
        /// </summary>
        public bool IsReversed { get { return reversed; } }

        /// <summary>
        /// Returns the bounding box of the curve segment under the specified transformation.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            // Defaults to a box that need not be tight.
            return GetBoundingBox(trans, false);
        }

        /// <summary>
        /// Returns the bounding box of the curve segment under the specified transformation.
        /// </summary>
        /// <param name="trans">The transformation.</param>
        /// <param name="tight">Whether a tight box is required.</param>
        public Box GetBoundingBox(Matrix trans, bool tight)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight); });
        }

        /// <summary>
        /// Returns the extreme point of the curve segment in the specified perpendicular directions.
        /// </summary>
        public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            // All three directions must be non-zero and pairwise perpendicular. The pair checks
            // cover all three pairings, so the order of the arguments in the calls does not
            // matter.
            Argument.DirectionIsNotZero("dirA", dirA);
            Argument.DirectionIsNotZero("dirB", dirB);
            Argument.DirectionIsNotZero("dirC", dirC);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
            Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
            Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           OblaLio.Geometry.Point3D extremePoint;
                                           // If the kernel cannot find the extreme point, the
                                           // method throws OperationFailed instead of returning a
                                           // default point.
                                           if (!Subject.TryGetExtremePoint(Direction.Unwrap("dirA", dirA),
                                                                           Direction.Unwrap("dirB", dirB),
                                                                           Direction.Unwrap("dirC", dirC),
                                                                           out extremePoint))
                                               throw Error.OperationFailed;
                                           return Point.Wrap(extremePoint);
                                       });
        }

        /// <summary>
        /// The explicit ISpatial version returns only the projected point, unlike the public
        /// ProjectPoint, which returns a full CurveEvaluation.
        /// </summary>
        Point ISpatial.ProjectPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return SpatialHelper.ProjectPoint(Subject, point); });
        }

        /// <summary>
        /// Determines whether the curve segment contains the specified point.
        /// </summary>
        public bool ContainsPoint(Point point)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                       delegate { return SpatialHelper.ContainsPoint(Subject, point); });
        }
    }
    internal class CurveSegmentStatic : RemoteStatic
    {
        public CurveSegment Create(Curve curve, Interval bounds, bool reversed)
        {
            // Only the curve is checked for null. The bounds are checked when they are unwrapped
            // inside the queued work.
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                                       delegate { return new CurveSegment(curve, bounds, reversed); });
        }

        public CurveSegment Create(Curve curve)
        {
            Argument.ObjectIsNotNull("curve", curve);
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                                       delegate
                                           {
                                               // The bounds are read inside the queued work, so the
                                               // check and the construction see the same state of
                                               // the curve.
                                               var param = curve.Parameterization.Bounds;
                                               // An open start or end cannot bound a segment, so
                                               // this throws instead of creating one.
                                               if (!param.Start.HasValue || !param.End.HasValue)
                                                   throw new ArgumentException("The curve has infinite parameterization.");
                                               return new CurveSegment(curve, Interval.Create(param.Start.Value, param.End.Value), false);
                                           });
        }

        public CurveSegment Create(Point start, Point end)
        {
            // The segment is a line from start, with bounds from 0 to the distance between the
            // points. For example, (0,0,0) to (3,4,0) gives the bounds [0, 5].
            Vector delta = end - start;
            Direction dir = delta.Direction;
            // Coincident points have no direction, so null is returned instead of throwing.
            if (dir.IsZero)
                return null;
            return Create(Line.Create(start, dir), Interval.Create(0, delta.Magnitude), false);
        }

        public ITrimmedCurve CreateArc(Point center, Point start, Point end, Direction axis)
        {
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           return TrimmedCurve.Wrap(new OblaLio.Geometry.Arc(Point.Unwrap("center", center),
                                                                                             Point.Unwrap("start", start),
                                                                                             Point.Unwrap("end", end),
                                                                                             Direction.Unwrap("axis", axis)));
                                       });
        }

        public ITrimmedCurve CreateHelix(Line axis, Point startPoint, double height, double pitch, double taperAngle, CircularSense sense)
        {
            return RemoteObject.Result(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
                                       delegate
                                       {
                                           OblaLio.Geometry.ILine unwrappedAxis = Line.Unwrap("axis", axis);
                                           OblaLio.Geometry.Point3D unwrappedStartPoint = Point.Unwrap("startPoint", startPoint);
                                           // The equivalent of `sense == CircularSense.Clockwise`.
                                           // Any other sense counts as counter-clockwise.
                                           bool clockWise = sense == CircularSense.Clockwise ? true : false;

                                           return TrimmedCurve.Wrap(OblaLio.Commands.RevolveHelixFacesCommand.GetTrajectory(
                                               unwrappedStartPoint,
                                               unwrappedAxis,
                                               height,
                                               pitch,
                                               taperAngle,
                                               clockWise,
                                               false));
                                       });
        }
    }
}

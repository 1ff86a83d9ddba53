using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Represents a circular arc, starting at <see cref="StartPoint"/>, ending at <see cref="EndPoint"/>, and
    /// centered at <see cref="Origin"/>.
    /// </summary>
    /// <remarks>
    /// It has a well-defined length as expressed in the <see cref="Length"/> property.
    /// The arc is counter-clockwise oriented as determined by the <see cref="DirZ"/> axis.
    /// </remarks>
    [Serializable()]
    public sealed class Arc : ITrimmedCurve, IBoundedGeometry, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasGeometry, IBoundedSpatialWithExtremePointsAndSpan, IHasCurve, IDeserializationCallback
    {
        /// <summary>
        /// Only center, start, end and axis are serialized; every field below marked NonSerialized
        /// is rebuilt from these four by InitializeDerivedData.
        /// </summary>
        readonly Point3D center;
        readonly Point3D start;
        readonly Point3D end;
        readonly Direction axis;

        /// <summary>
        /// Derived in-plane x axis, the unit direction from center to start, so parameter 0 always
        /// lands on the start point.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        Direction dirX;
        /// <summary>
        /// Derived as axis cross dirX; it is perpendicular to the axis but not necessarily to dirX
        /// when the axis is tilted.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        Direction dirY;
        [NonSerialized()]
        [XmlIgnore()]
        double radius;
        /// <summary>
        /// Sweep from start to end, counter-clockwise about the axis, in radians within [0, 2π).
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        double angle;
        /// <summary>
        /// Cached polyline, valid only for the PolylineAccuracy stored alongside it.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        Point3D[] polyline;
        /// <summary>
        /// Nullable so a missing value can be detected after deserialization or after the copy
        /// constructor, which never sets it.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        Interval? interval;
        /// <summary>
        /// Cache for the untransformed bounding box; Box.Empty means it has not been computed yet.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        Box box = Box.Empty;
        [NonSerialized()]
        [XmlIgnore()]
        PolylineAccuracy PolylineAccuracy = new PolylineAccuracy(3);

        /// <summary>
        /// Initializes a new instance of the <see cref="Arc"/> class from three points and an axis.
        /// </summary>
        /// <param name="center">The center of the arc.</param>
        /// <param name="start">The start point of the arc.</param>
        /// <param name="end">The end point of the arc.</param>
        /// <param name="axis">The arc's axis.</param>
        /// <exception cref="ArgumentException"><paramref name="start"/> is equal to <paramref name="center"/>.</exception>
        public Arc(Point3D center, Point3D start, Point3D end, Direction axis)
        {
            // InitializeDerivedData reads all four of these fields, so they must be assigned
            // before the call below.
            this.start = start;
            this.center = center;
            this.end = end;
            this.axis = axis;
            // Throws through LengthArgument.IsPositive when start coincides with center, because
            // the radius is then zero.
            this.InitializeDerivedData();
        }

        /// <summary>
        /// Construct an <see cref="Arc"/> from another.
        /// </summary>
        /// <param name="other">An <see cref="Arc"/>.</param>
        public Arc(Arc other)
        {
            // Derived values are copied, not recomputed, so interval, box and polyline are left
            // unset here; the Interval getter rebuilds the interval when it is first read.
            this.start = other.start;
            this.center = other.center;
            this.axis = other.axis;
            this.radius = other.radius;
            this.end = other.end;
            this.angle = other.angle;
            this.dirX = other.dirX;
            this.dirY = other.dirY;
        }

        /// <summary>
        /// Create a sub-curve of this arc.
        /// </summary>
        /// <param name="arc">The base arc.</param>
        /// <param name="interval">The required segment range.</param>
        /// <returns>An <see cref="ITrimmedCurve"/> representing the  subcurve.</returns>
        public static ITrimmedCurve Create(Arc arc, Interval interval)
        {
            // full circle, or zero span
            if (!Accuracy.AngleIsNegative(interval.Span - arc.Parameterization.Period) || Accuracy.AngleIsZero(interval.Span))
            {
                // A span of a whole period or more, or a zero span, cannot be written as distinct
                // start and end points, so a trimmed full circle is returned instead.
                return TrimmedCurve.Create(new Circle(arc.Origin, arc.DirX, arc.DirY, arc.Radius), interval);
            }
            else
            {
                // The new arc is rebuilt from evaluated end points, so its own parameterization
                // restarts at 0 on the point at interval.Start.
                return new Arc(arc.Origin, arc.Evaluate(interval.Start).Point, arc.Evaluate(interval.End).Point, arc.DirZ);
            }   
        }

        /// <summary>
        /// Leaves the axis, radius and directions unset; the instance is not usable until
        /// InitializeDerivedData runs, for example through OnDeserialization.
        /// </summary>
        private Arc()
        {
            start = Point3D.Origin;
            center = Point3D.Origin;
            end = Point3D.Origin;
        }

        /// <summary>
        /// Computes values based on initial construction data.
        /// </summary>
        public void InitializeDerivedData()
        {          
            // center, start and end points could be close but not identical 
            (start - center).Decompose(out dirX, out radius);
            // A zero radius would leave dirX undefined and every later derived value meaningless.
            LengthArgument.IsPositive("radius", radius);  

            // currently axis and dirX are not guaranteed to be perpendicular   
            dirY = Direction.Cross(axis, dirX);
            // Atan2 of the end point's coordinates in the (dirX, dirY) frame; the result lies in
            // (-π, π].
            angle = Math.Atan2(Vector.Dot(dirY, end - center), Vector.Dot(dirX, end - center));
            // Negative results are wrapped so the sweep is always counter-clockwise. For example,
            // an end at -π/2 becomes 3π/2, three quarters of a turn.
            if (angle < 0)
                angle = 2 * Math.PI + angle;

            // The parameter runs from 0 at the start point to the sweep angle at the end point,
            // which is what makes Length equal angle times radius.
            interval = new Interval(0, angle);
        }

        /// <summary>
        /// Check for internal consistency.
        /// </summary>
        [Conditional("DEBUG")]
        void AssertValid()
        {
            // computing Plane will check for intra-member consistency because it uses
            // all the values together
            IPlane plane = Plane;
        }

        /// <summary>
        /// Create a copy of this geometry that is transformed by a <see cref="Matrix"/>.
        /// </summary>
        /// <param name="trans">The <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of this geometry.</returns>
        public Arc CreateTransformedCopy(Matrix trans)
        {
            // This is a reference comparison, not a value comparison; only the shared Identity
            // instance skips the copy, and in that case the same instance is returned.
            if ((object)trans == (object)Matrix.Identity)
                return this;

            // A transform with a negative determinant reverses orientation about the transformed
            // axis, so start and end are swapped to keep the arc on the same set of points.
            return trans.Determinant >= 0 ? new Arc(trans * this.center, trans * this.start, trans * this.end, trans * this.axis) :
                                            new Arc(trans * this.center, trans * this.end, trans * this.start, trans * this.axis);
        }

        /// <summary>
        /// Returns the string represented for this instance. Same as
        /// <see cref="ToString(string)"/> with a default format.
        /// </summary>
        /// <returns>The string representation of this instance.</returns>
        public override string ToString()
        {
            // Prints up to five decimal places, leaving out trailing zeros.
            return this.ToString("0.#####");
        }

        /// <summary>
        /// Returns the string representation for this instance with a format string.
        /// </summary>
        /// <param name="format">The format string.</param>
        /// <returns>The string representation of this instance.</returns>
        public string ToString(string format)
        {
            return string.Format("Arc: Origin = {0}, DirZ = {1}, Radius = {2}, StartPoint = {3}, EndPoint = {4}",
                Origin.ToString(format),
                DirZ.ToString(format),
                Radius.ToString(format),
                StartPoint.ToString(format),
                EndPoint.ToString(format)
                );
        }

        /// <summary>
        /// Create an <see cref="ICircle"/> representing the entire set of which this <see cref="ICurve"/> is a subset.
        /// </summary>
        public ICircle Circle
        {
            get
            {
                // A new Circle is allocated on every read, so callers that read this often should
                // keep the result.
                return new Circle(Origin, DirX, DirY, Radius);
            }
        }
        
        /// <summary>
        /// Project a <see cref="Point3D"/> onto the arc.
        /// </summary>
        /// <param name="point">The test <see cref="Point3D"/>.</param>
        /// <returns>The closest <see cref="Point3D"/> on the <see cref="Arc"/>.</returns>
        /// <remarks>If the test point falls on a normal to the border, the distance to the closest of
        /// the two border points is returned.</remarks>
        public ICurveEvaluation ProjectPoint(Point3D point)
        {
            // Implement our own special case for the giant arc -- the Circle.ProjectPoint
            // ends up with test points outside our range that don't just snap to the ends
            return Evaluate(
                Interval.Project(
                    this.Circle.ProjectPoint(point).Param,
                    Parameterization));
        }

        /// <summary>
        /// When overridden in a derived class, returns a transformed clone of the <see cref="ICurve"/>.
        /// </summary>
        /// <param name="trans">The transformation to apply to the clone's geometry.</param>
        /// <returns>A clone of the original geometry after it has been transformed with the argument transformation.</returns>
        /// <remarks>
        /// Clone() is equivalent to CreateTransformedCopy(Matrix.Identity).
        /// </remarks>
        ICurve ITrimmedCurve.CurveCreateTransformedCopy(Matrix trans)
        {
            return this.Circle.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Provide projection of a point on the full circle curve rather than just the arc.
        /// </summary>
        /// <param name="point">A <see cref="Point3D"/> to project.</param>
        /// <returns>The parameter for the closest position to <paramref name="point"/> on the curve.</returns>
        public ICurveEvaluation ProjectPointToCurve(Point3D point)
        {
            Vector centerToPoint = point - this.center;
            // Removes the component along the axis, so points above or below the plane project as
            // if they lay in it.
            Direction deviationFromCircle = (centerToPoint - centerToPoint.GetComponent(this.DirZ)).Direction;

            // special case test point exactly on the Z center line -- return start of ray
            if (deviationFromCircle.IsZero)
                return EvalProportion(0);

            // The angle can come back in (-π, 0); ClampMin with 0 adjusts it against that lower
            // bound before evaluation.
            double parameter = AngleHelper.ClampMin(
                Math.Atan2(
                    Vector.Dot(deviationFromCircle, this.DirY),
                    Vector.Dot(deviationFromCircle, this.DirX)),
                0);

            return Evaluate(parameter);
        }

        /// <summary>
        /// Evaluate the wrapping circle.
        /// </summary>
        public ICurve Curve
        {
            get
            {
                return this.Circle;
            }
        }
        /// <summary>
        /// Gets the geometry as the specified type.  Checks for compatible parameterization.
        /// </summary>
        public TCurve GetCurve<TCurve>() where TCurve : class, ICurve
        {
            return this.GetGeometry<TCurve>();
        }

        /// <summary>
        /// Test if this <see cref="ITrimmedCurve"/> is an <see cref="Arc"/>.
        /// </summary>
        public CurveType CurveType
        {
            get
            {
                // Arcs report CurveType.Circle, the same type as their supporting curve.
                return CurveType.Circle;
            }
        }

        /// <summary>
        /// Gets the allowed parameters.
        /// </summary>
        /// <value>The <see cref="Interval"/> defining the minimum and maximum allowable parameters.</value>
        /// <remarks>
        /// The <see cref="Interval"/> may be open in the positive or negative direction.
        /// </remarks>
        public Interval Interval
        {
            get
            {
                // The interval is missing after the copy constructor; reading it rebuilds all
                // derived data, not just the interval.
                if (!interval.HasValue)
                    this.InitializeDerivedData(); return interval.Value;
            }
        }

        /// <summary>
        /// Gets the length of the <see cref="Arc"/>.
        /// </summary>
        /// <value>The length of the <see cref="Arc"/>.</value>
        public double Length
        {
            get
            {
                // Arc length is sweep angle times radius. For example, π/2 × 2 = π.
                return this.angle * radius;
            }
        }

        /// <summary>
        /// Gets a sampling of discrete points along the curve.
        /// </summary>
        /// <param name="quality">The quality of the polyline to create.</param>
        /// <returns>A set of <see cref="Point3D"/> objects approximating the curve.</returns>
        public Point3D[] GetPolyline(PolylineAccuracy quality)
        {
            // Regenerated when there is no cache yet or when the requested quality differs from
            // the cached one; the returned array is the cached instance, shared with later
            // callers.
            if (this.polyline == null || quality != this.PolylineAccuracy)
            {
                this.polyline = this.Circle.GetPolyline(Interval, quality);
                this.PolylineAccuracy = quality;
            }

            return this.polyline;
        }

        /// <summary>
        /// Evaluates the <see cref="Arc"/> based on parameter extents directly.
        /// </summary>
        /// <param name="proportion">The position on the curve to evaluate.</param>
        /// <returns>A <see cref="ICurveEvaluation"/> object providing details of the computation.</returns>
        public ICurveEvaluation EvalProportion(double proportion)
        {
            // A proportion in [0, 1] maps linearly onto the sweep: 0.5 gives angle/2, the
            // midpoint.
            return new ArcEvaluation(proportion * this.angle, this.radius, this.center, this.dirX, this.dirY);
        }

        /// <summary>
        /// Gets the <see cref="Point3D"/> a start of the arc.
        /// </summary>
        /// <value>The <see cref="Point3D"/> the start of the arc.</value>
        public Point3D StartPoint
        {
            get
            {
                return this.start;
            }
        }

        /// <summary>
        /// Gets the <see cref="Point3D"/> a end of the arc.
        /// </summary>
        /// <value>The <see cref="Point3D"/> the end of the arc.</value>
        public Point3D EndPoint
        {
            get
            {
                return this.end;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="Point3D"/> at the midpoint of the arc.
        /// </summary>
        /// <value>The <see cref="Point3D"/> at the midpoint of the arc.</value>
        public Point3D MidPoint
        {
            get
            {
                return this.EvalProportion(0.5).Point;
            }
        }

        /// <summary>
        /// Gets the sub-curves that comprise the trimmed curve.
        /// </summary>
        /// <value>A (possibly empty) collection of <see cref="ITrimmedCurve"/> objects.</value>
        public IList<ITrimmedCurve> SubCurves
        {
            get
            {
                return EmptyList<ITrimmedCurve>.Default;
            }
        }

        /// <summary>
        /// Project a <see cref="Point3D"/> onto the arc.
        /// </summary>
        /// <param name="point">The test <see cref="Point3D"/>.</param>
        /// <returns>The closest <see cref="Point3D"/> on the <see cref="Arc"/>.</returns>
        /// <remarks>If the test point falls on a normal to the border, the distance to the closest of
        /// the two border points is returned.</remarks>
        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            return this.ProjectPoint(point).Point;
        }

        /// <summary>
        /// Test whether the arc contains a <see cref="Point3D"/>.
        /// </summary>
        /// <param name="point">The <see cref="Point3D"/> to test.</param>
        /// <returns><see langword="true"/> if the point is contained by the arc; <see langword="false"/> otherwise.</returns>
        public bool ContainsPoint(Point3D point)
        {
            // Cheap test on distance from the center, done before the more costly projection.
            if(OblaLio.Geometry.Circle.QuickIntersectPointReject(Origin, radius, point))
            {
                return false;
            }

            ICurveEvaluation result = this.Circle.ProjectPoint(point);
            // The parameter has to fall inside the arc's range within the angular tolerance, and
            // the projected point has to equal the test point.
            return this.Interval.Contains(result.Param, Accuracy.AngleAccuracy) && result.Point == point;
        }

        /// <summary>
        /// Create a <see cref="Box"/> bounding this instance.
        /// </summary>
        /// <param name="trans">A <see cref="Matrix"/> by which to transform the box.</param>
        /// <returns>A <see cref="Box"/> bounding this instance.</returns>
        Box IBounded.GetBoundingBox(Matrix trans)
        {
            // Only the identity transform uses the cache; any other transform computes a fresh box
            // every time.
            if(trans == Matrix.Identity)
            {
                // return a cached box for the identity transform
                if (this.box.IsEmpty)
                {
                    this.box = ((ICurve)this.Circle).GetBoundingBox(this.Interval);
                }
                return this.box;
            }
            return ((ICurve)this.Circle).GetBoundingBox(this.Interval, trans);
        }
        
        /// <summary>
        /// Gets the radius of the <see cref="Arc"/>.
        /// </summary>
        /// <value>The <see cref="Arc"/> radius.</value>
        public double Radius
        {
            get
            {
                return this.radius;
            }
        }

        /// <summary>
        /// Evaluates the <see cref="Arc"/> at a position <paramref name="t"/>.
        /// </summary>
        /// <param name="t">The position at which to evaluate the vector.</param>
        /// <returns>A Vector at position <paramref name="t"/> on the <see cref="Arc"/>.</returns>
        public ICurveEvaluation Evaluate(double t)
        {
            // Performs no range check, so t outside the interval evaluates points on the full
            // circle.
            return new ArcEvaluation(t, radius, center, dirX, dirY);
        }

        /// <summary>
        /// Not for public use.  TEST-ONLY method for forcing an evaluation through the test
        /// <see cref="ArcEvaluation"/> rather than the streamlined constructor.
        /// </summary>
        public ICurveEvaluation EvaluateTest(double t)
        {
            return new ArcEvaluation(this, t);
        }

        /// <summary>
        /// Gets a parameterization that enables evaluation of points along the <see cref="Arc"/>.
        /// </summary>
        /// <value>The <see cref="IParameterization"/> to use to evaluate points along the <see cref="Arc"/>.</value>
        public IParameterization Parameterization
        {
            get { return OblaLio.Geometry.Circle.CircleParameterization; }
        }

        /// <summary>
        /// Try to find the parameter of the maximum in abs(curvature)
        /// </summary>
        public bool TryFindMaximumCurvature(out double param)
        {
            // A circle has the same curvature everywhere, so any parameter is a maximum.
            param = 0;
            return true;
        }
        
        /// <summary>
        /// Compares this instance of <see cref="ICurve"/> to another such instance.
        /// </summary>
        /// <param name="otherGeom">The other <see cref="ICurve"/>.</param>
        /// <returns>A <see cref="GeometryComparison"/> indicating whether the comparison failed and how.</returns>
        /// <remarks>If any of the geometric properties of the two objects differ by the accuracy as returned by
        /// <see cref="OblaLio.Geometry.Accuracy.AngleAccuracy"/> or <see cref="OblaLio.Geometry.Accuracy.LinearAccuracy"/> as appropriate.</remarks>
        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            if (otherGeom == null)
            {
                return GeometryComparison.DifferentType;
            }
            // Compares the full supporting circles only, so two arcs with different end points can
            // compare as equal.
            return OblaLio.Geometry.Circle.CompareCircles(Circle, otherGeom.GetGeometry<ICircle>());
        }

        /// <summary>
        /// Gets the <see cref="IPlane"/> contining this <see cref="Arc"/>.
        /// </summary>
        /// <value>The containing <see cref="IPlane"/>.</value>
        public IPlane Plane
        {
            get
            {
                // Built from the derived dirX and dirY, so reading it exercises their consistency,
                // as AssertValid relies on.
                return new Plane(this.Origin, this.DirX, this.DirY);
            }
        }

        /// <summary>
        /// Gets the <see cref="IFrame"/> defining the plane containing the <see cref="Arc"/>.
        /// </summary>
        /// <value>The <see cref="IFrame"/> containing the <see cref="Arc"/>.</value>
        public IFrame Frame
        {
            get
            {
                return new Frame(this.center, this.dirX, this.dirY);
            }
        }
        
        /// <summary>
        /// Gets the <see cref="Direction"/> of the local x axis.
        /// </summary>
        /// <value>The <see cref="Direction"/> of the local x axis.</value>
        public Direction DirX
        {
            get
            {
                return this.dirX;
            }
        }

        /// <summary>
        /// Gets the <see cref="Direction"/> of the local y axis.
        /// </summary>
        /// <value>The <see cref="Direction"/> of the local y axis.</value>
        public Direction DirY
        {
            get
            {
                return this.dirY;
            }
        }

        /// <summary>
        /// Gets the <see cref="Direction"/> of the local z axis.
        /// </summary>
        /// <value>The <see cref="Direction"/> of the local z axis.</value>
        public Direction DirZ
        {
            get
            {
                return this.axis;
            }
        }
        
        /// <summary>
        /// Gets the local origin <see cref="Point3D"/>.
        /// </summary>
        /// <value>The <see cref="Point3D"/> at the location of the local origin.</value>
        public Point3D Origin
        {
            get
            {
                return center;
            }
        }
        
        /// <summary>
        /// Gets the <see cref="Direction"/> of the local z axis.
        /// </summary>
        /// <value>The <see cref="Direction"/> of the local z axis.</value>
        public Direction Direction
        {
            get
            {
                return this.axis;
            }
        }

        /// <summary>
        /// Gets the <see cref="ILine"/> along the <see cref="Arc"/> axis.
        /// </summary>
        /// <value>The <see cref="ILine"/> along the <see cref="Arc"/> axis.</value>
        public ILine Axis
        {
            get
            {
                return new Line(this.center, this.axis);
            }
        }
        
        /// <summary>
        /// Create a <see cref="Box"/> bounding this curve according to a specified <see cref="Matrix"/> transform.
        /// </summary>
        /// <param name="trans">The <see cref="Matrix"/> to apply to the box geometry.</param>
        /// <returns>A <see cref="Box"/> containing the curve.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            Argument.IsNotNull("trans", trans);

            return OblaLio.Geometry.Circle.GetBoundingBox(Circle, Interval, trans);
        }

        /// <summary>
        /// Gets a transfer structure from this instance.
        /// </summary>
        /// <returns>A transfer structure.</returns>
        public PITrimmedCurve GetTransferObject()
        {
            return new PITrimmedCurve(this);
        }
        
        /// <summary>
        /// Rebuilds the NonSerialized fields from the four serialized ones.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            this.InitializeDerivedData();
        }
        
        IGeometry IHasGeometry.Geometry { get { return this.Circle; } }

        /// <summary>
        /// Gets geometry of the specified type from this instance
        /// </summary>
        /// <typeparam name="TGeometry">Any <see cref="IGeometry"/> type</typeparam>
        /// <returns>A geometric object that matches the required type or <see langword="null"/>.</returns>
        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            return this.Circle as TGeometry;
        }

        /// <summary>
        /// Determines if this instance of<see cref="IHasGeometry"/> contains geometry of the specified type
        /// </summary>
        /// <typeparam name="TGeometry">Any <see cref="IGeometry"/> type</typeparam>
        public bool IsGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            return this.Circle is TGeometry;
        }

        /// <summary>
        /// Gets an <see cref="ICurve"/>'s point furthest in the direction specified.
        /// </summary>
        /// <param name="dir1">The primary direction.</param>
        /// <param name="dir2">The secondary direction.</param>
        /// <param name="dir3">The tertiary direction.</param>
        /// <param name="extremePoint">The return value point.</param>
        /// <returns>true if there was a successful operation, false otherwise.</returns>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return GeometryServicesBinding.Services.TryGetExtremePoint(
                this,
                dir1,
                dir2,
                dir3,
                out extremePoint);
        }

        /// <summary>
        /// Find the extreme point of the arc.
        /// </summary>
        /// <param name="dir1">Primary direction for finding extreme point.</param>
        /// <param name="dir2">Secondary direction for finding extreme point.</param>
        /// <param name="dir3">Tertiary direction for finding extreme point.</param>
        /// <param name="modelerBehavior">The modeler behavior.</param>
        /// <param name="extremePoint">A <see cref="Point3D"/> extreme in the direction pair <paramref name="dir1"/>, <paramref name="dir2"/>, <paramref name="dir3"/>.</param>
        /// <returns>True if a valid extreme point is found.</returns>
        public bool TryGetExtremePoint( Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint )
        {
            return GeometryServicesBinding.Services.TryGetExtremePoint(
                this,
                dir1,
                dir2,
                dir3,
                modelerBehavior,
                out extremePoint);
        }
    }
}

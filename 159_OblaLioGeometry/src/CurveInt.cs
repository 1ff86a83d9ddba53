using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Extreme points are searched along dir1, with dir2 and dir3 used to break ties between
    /// equally extreme candidates.
    /// </summary>
    public interface IHasExtremePoints : IBounded
    {
        bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint);
        /// <summary>
        /// The ModelerBehavior argument selects which release's algorithm is used, so results for
        /// older documents stay reproducible.
        /// </summary>
        bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint);
    }

    public interface IHasFrame : IHasOrigin
    {
        IFrame Frame { get; }
        Direction DirX { get; }
        Direction DirY { get; }
        Direction DirZ { get; }
    }

    public interface IHasGeometry : ISpatial
    {
        IGeometry Geometry { get; }
        TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry;
        bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry;
        GeometryComparison CompareGeometry(IHasGeometry otherGeom);
    }

    public interface IHasOrigin
    {
        Point3D Origin { get; }
    }

    public interface IHasPlane : IHasFrame, IHasOrigin, IHasDirection
    {
        IPlane Plane { get; }
    }

    /// <summary>
    /// The position of the object in 3D space
    /// </summary>
    public interface IHasPosition
    {
        Point3D Position { get; }
    }

    public interface IHasRadius
    {
        double Radius { get; }
    }

    public interface IHasSurface : IHasGeometry, ISpatial
    {
        ISurfaceEvaluation ProjectPoint(Point3D point);

        // Object type of surface
        SurfaceType SurfaceType { get; }
        // set if the surface is analytic i.e. IPlane, ICone, ISphere, ICylinder, Torus
        bool IsAnalytic { get; }
        /// <summary>
        /// Reported per direction, because a surface can be ruled in U but not in V.
        /// </summary>
        UV<bool> IsRuled { get; }      // surface is ruled

        UorV IsDevelopable { get; }
        int Priority { get; }

        // Parameterizations of the surface; this describes the characteristics of the surface's domain as controlled by U and V
        IParameterization ParameterizationU { get; }
        IParameterization ParameterizationV { get; }
        /// <summary>
        /// Combines ParameterizationU and ParameterizationV into one value; the three properties
        /// should agree.
        /// </summary>
        UV<IParameterization> Parameterization { get; }

        /// <summary>
        /// For each of U and V, the bounds say whether the low and high ends of the parameter range
        /// collapse to a singular point.
        /// </summary>
        UV<Bounds<bool>> IsSingular { get; }

        ICollection<double> DiscontinuitiesU { get; }
        ICollection<double> DiscontinuitiesV { get; }

        ITrimmedCurve GetUParamCurve(double v);
        ITrimmedCurve GetVParamCurve(double u);

        ISurfaceEvaluation Evaluate(ParamUV param);
        ISurfaceMathEvaluation EvaluateMath(ParamUV param);

        ISurface Surface { get; }
        TSurface GetSurface<TSurface>() where TSurface : class, ISurface;

        ISurfaceEvaluation ProjectPointToSurface(Point3D point);
        ISurface SurfaceCreateTransformedCopy(Matrix trans);
    }


    public interface IHelix : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        new IHelix Clone();
        IHelix CreateTransformedCopy(Matrix trans);
        IHelix Mirror(IPlane plane);
        Interval GetInterval();
        IModelerHelixCurve GetModelerHelixCurve();
        IHelix Extend(Interval desiredInterval);
    }

    public interface IIntersectionCurve : IIntersectionGeometry
    {
        ITrimmedCurve Curve { get; }
    }

    public interface IIntersectionGeometry
    {
        IHasGeometry Geometry { get; }
    }

    public interface IIntersectionPoint : IIntersectionGeometry
    {
        Point3D Point { get; }
        IntersectionPointType Type { get; }
    }

    public interface INewtonHelper
    {
        /// <summary>
        /// x holds the current variables; the implementation fills fvec with the residuals and fjac
        /// with their Jacobian for the next Newton step.
        /// </summary>
        void Calculate(double[] x, double[] fvec, double[,] fjac);

        /// <summary>
        /// Returns an int status and supplies the search range for one variable (index 0 or 1) as
        /// start and end.
        /// </summary>
        int GuessDomain(
            int variable,                       // In:  Varible index 0 or 1
            out double start,                    // Out: Lower bound of get domain
            out double end                       // Out: Higher bound of get domain
            );

        /// <summary>
        /// The solver aborts once this count is reached without convergence.
        /// </summary>
        int MaxIteration { get; }               // Maximum number of iterations allowed before newton aborts

        /// <summary>
        /// Scales the Newton correction at each iteration, for example damping early steps by
        /// returning less than 1.
        /// </summary>
        double GetMultiplier(int iteration);    // multipler to apply correction.
    }

    public interface ILine : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasAxisGeometry, IHasAxis,
        ITryGetExtremePointCurve
    {
        new ILine Clone();
        ILine CreateTransformedCopy(Matrix trans);
        ILine CreateScaledCopy(NonUniformScale scale);
        ILine Mirror(IPlane plane);

        ILine Reverse { get; }
    }

    public enum LineIntersection
    {
        OK,
        Parallel,
        NonCoplanar,
        Error,
        // The spelling of 144 ThreePointCircleHandler, for parallel tangent lines.
        LinesDoNotIntersect = Parallel
    }

    public interface IModelerCurve : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IDisposable
    {
        Interval GetInterval();
        BSplineData GetBSplineData();

        /// <summary>
        /// Return whether the curve is deleted or not
        /// </summary>
        bool IsDeleted();

        //******************************
        // Extend support
        //******************************

        /// <summary>
        /// Reparams the curve to be over interval.  The shape will be unchanged.
        /// returns true if ok, false otherwise
        /// </summary>
        /// <param name="interval">desired interval</param>
        bool Reparam(Interval interval);

        /// <summary>
        ///  Returns true if all knots are clamped otherwise false
        /// </summary>
        bool ClampBSplineKnots();

        ICollection<double> Discontinuities { get; }
        ICollection<double> FindSelfIntersections(Interval interval);
        IList<Interval> TryFindHighCurvatureSpans(double curvature);
        void GetNurbsData(out NurbsData data, out IList<ControlPoint> controlPoints);
        GeometryRepairStatus Repair(double tol, out IModelerNurbsCurve newNurbsCurve);

        /// <summary>
        /// Extend the curve to the desired parameter range.  If extendLinearly is true then the new parts of the curve will
        /// be linear, if false then the new parts of the curve as continuing the tangent of the original curve
        /// </summary>
        /// <param name="desiredInterval">desired interval</param>
        /// <param name="extendLinearly">true if linear extension is desired</param>
        IModelerCurve Extend(Interval desiredInterval, bool extendLinearly);
        /// <summary>
        /// Returns a new curve; the receiver is left as is unless an implementation documents
        /// otherwise.
        /// </summary>
        IModelerCurve AddKnot(double newKnotParam, int multiplicity);
        IModelerCurve Subset(Interval newRange);

        IModelerCurve SimplifyKnot(double param);
        /// <summary>
        /// newInterval is passed by ref because simplifying may reparameterize the curve, and the
        /// caller's interval must follow that change.
        /// </summary>
        ICurve Simplify(double tolerance, ref Interval newInterval);
        IModelerCurve TryMakeG1();
    }


    public interface IModelerHelixCurve : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        Interval GetInterval();
        /// <summary>
        /// Returns false when helix data cannot be obtained, and the out values should not be used
        /// in that case.
        /// </summary>
        bool GetHelixData(out Point3D axisStart, out Point3D axisEnd, out Point3D startPos, out double helixRadius, out double helixPitch, out double taperAngle, out bool rightHanded, out double startParam, out double endParam);
        IModelerHelixCurve Extend(Interval desiredInterval);
    }

    public enum NewtonResult
    {
        NewtonConverged,

        NewtonDiverged,

        NewtonSingular,

        // The newtonIterationEvent handler calls this if we should continue with iteration
        NewtonContinue
    }

    public interface IParameterization
    {
        ParamForm Form { get; }
        ParamType Type { get; }
        double Epsilon { get; }
        /// <summary>
        /// Form and IsPeriodic must agree: a Periodic form implies true here, and callers may test
        /// either one.
        /// </summary>
        bool IsPeriodic { get; }            // must be true if Form==Periodic
        /// <summary>
        /// For a periodic range [0, 2π] the period is 2π; any non-periodic parameterization reports
        /// 0.0, so never divide by it unchecked.
        /// </summary>
        double Period { get; }              // 0.0 if !IsPeriodic else range.Size;
        Bounds<double?> Bounds { get; }
        Interval Range { get; }
        bool IsInfinite { get; }
        /// <summary>
        /// Limits interval to the clamp range; on a periodic parameter this may wrap rather than
        /// simply cut.
        /// </summary>
        Interval Clamp(Interval interval, Interval clamp);
        double Project(double parameter);
        double ClampMin(double parameter, double clamp);
        double ClampMin(double parameter);
        double ClampMax(double parameter, double clamp);
        double ClampAround(double parameter, double clamp);
        bool ClampedEqualParameters(double parameter1, double parameter2);
        Interval CreateInterval(double startParam, double endParam);
        bool IsFullPeriod(Interval interval);
        /// <summary>
        /// Compares using the parameterization's Epsilon, so nearly equal values compare as equal.
        /// </summary>
        int CompareParameters(double param1, double param2);
    }

    public interface IPlane : IPlaneOrCylinderSurface, ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable,
        IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlaneGeometry, IHasPlane
    {
        new IPlane Clone();
        IPlane CreateTransformedCopy(Matrix trans);
        IPlane Mirror(IPlane plane);
        IPlane CreateScaledCopy(NonUniformScale scale);

        IPlane Reverse();

        IPlane CreateOffsetSurface(double offset);


        bool TryGetPointInPlane(ILine ray, out Point3D point);
        ILine Intersect(IPlane other);
        bool ContainsCurve(ITrimmedCurve curve);

        ICollection<ISurfaceCurveIntPoint> IntersectLineOrCircle(ICurve curve);

        Point3D MirrorPoint(Point3D point);
    }

    /// <summary>
    /// Numeric values are persisted, so an existing member must never change value; add new forms
    /// with new numbers.
    /// </summary>
    public enum ParamForm
    {
        // These constant are persisted, so the values must be constant

        Open = 0,           // range = -inf to inf

        Closed = 1,         // range = [r1, r2]

        Periodic = 2,       // range = [r1, r2]

        Cyclic = Periodic,

        Uniform = Closed,   // bounded, not wrapping: range = [r1, r2]

        Circular = Periodic,

        Geometrical = Open, // unbounded, as the infinite geometry it follows

        Normal = Closed,    // bounded by the intervals it is made with

        Unknown = Closed    // a bounded parameterization of no known periodicity
    }

    /// <summary>
    /// Numeric values are persisted, so reordering or renumbering the members would change how
    /// stored data reads back.
    /// </summary>
    public enum ParamType
    {
        // These constant are persisted, so the order of the values must be constant

        Linear = 0,         // a distance is appropriate for comparison

        Circular = 1,       // a wedge angle is appropriate for comparison, so angular distance can be computed

        Other = 2,          // none of the above

        Projected = 3,

        Implicit = 4,

        NURBS = 5,          // a spline's knot parameter

        Fitted = 6,         // a curve fitted through points, by its fit parameter

        Arbitrary = Other,
        Angular = Circular,
        Periodic = Circular,
        Natural = Linear,   // arc-length parameter, so a distance is appropriate
        Arc = Circular,     // a circle by its angle
        Angle = Circular,
        Closed = Circular,  // a closed curve's parameter goes round
        Spatial = Linear,   // a distance in space is appropriate
        Unknown = Other
    }

    public interface IPointCurve : IHasOrigin, IBoundedSpatialWithExtremePointsAndSpan, ITryGetExtremePointCurve, ICurve, IGeometry, IHasGeometry, ICloneable, IHasCurve
    {
        new IPointCurve Clone();
        IPointCurve CreateTransformedCopy(Matrix trans);
        IPointCurve Mirror(IPlane plane);
        IPointCurve CreateScaledCopy(NonUniformScale scale);
    }

    public interface IPointTable<TValue> : System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Point3D, TValue>>
    {
        void Add(Point3D point, TValue value);
        bool Remove(Point3D point, TValue value);
        int Count { get; }
        void Clear();
        IEnumerable<TValue> WalkValues(Point3D point);
    }

    public interface IPolygon : ICompositeCurve, ITryGetExtremePointCurve, ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve,
        IHasPlaneGeometry, IHasFrameGeometry, IHasOriginGeometry, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlane, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
    {
        int NumSides { get; }
        IList<LineSegment> Segments { get; }
        double InnerRadius { get; }
        double OuterRadius { get; }
        void Evaluate(double param, out Point3D point, out Direction tangent);
        new IPolygon Clone();
        IPolygon CreateTransformedCopy(Matrix trans);
        IPolygon Mirror(IPlane plane);
    }

    /// <summary>
    /// Defines a curve that provides quick intersection rejection methods.
    /// </summary>
    public interface IQuickIntersectRejectCurve : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        bool QuickIntersectReject(Box box, double inflateFactor);
        bool QuickIntersectReject(Point3D startPoint, Point3D endPoint);
        bool QuickIntersectReject(Point3D point);
    }

    public enum PointType
    {
        EndPoint,
        MidPoint,
        CardinalPoint,
        OriginPoint,
        ParamPoint,
        PolygonPoint,
        SplinePoint,
    }

    public interface IRevolvedSurface : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface,
        IHasFrameGeometry, IHasOriginGeometry, IHasFrame, IHasAxisGeometry, IHasDirectionGeometry, IHasDirection, IHasAxis
    {
        ITrimmedCurve Generatrix { get; }
        new IRevolvedSurface Clone();
    }

    public interface IScalable
    {
        void Scale(NonUniformScale scale);
    }

    /// <summary>
    /// Periodic is explicitly 3, not the next implicit value 2, so code that casts to or from int
    /// must not assume the members are contiguous.
    /// </summary>
    public enum SplinePeriodicity
    {
        Open,
        Closed,
        /// <summary>Closed with tangent continuity at the seam: the value between Closed and Periodic.</summary>
        Tangent = 2,
        Periodic = 3,
        NotPeriodic = Open,
        ClosedControlPoints = Closed,
        /// <summary>Periodic with the seam hidden (the face edit tool reads it as closed, as Periodic): the next value.</summary>
        PeriodicHidden = 4
    }

    public interface ISpatial
    {
        Point3D ProjectPoint(Point3D point);
        bool ContainsPoint(Point3D point);
    }

    public interface ISphere : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface,
        IHasFrameGeometry, IHasOriginGeometry, IHasFrame, IHasRadiusGeometry, IHasRadius
    {
        new ISphere Clone();
        ISphere CreateTransformedCopy(Matrix trans);
        ISphere Mirror(IPlane plane);
        ISphere CreateOffsetSurface(double offset);
    }

    /// <summary>
    /// The attribute marks this enumeration as closed for XML serialization, so adding members
    /// affects stored files.
    /// </summary>
    [XmlImmutableNotExtensibleEnumeration]
    public enum SplineTangency
    {
        Default,
        DirectionOnly,
        DirectionAndMagnitude,
        CurvatureContinuous,
        None = Default,
        Tangency = DirectionOnly
    }

    /// <summary>
    /// Bit flags, so Lower | Upper (3) means both sides of a knot; None (0) neither.
    /// </summary>
    [Flags]
    public enum SplineTangencySide
    {
        Lower = 1,
        Upper = 2,
        None = 0,
        Right = Upper,
        Left = Lower
    }

    public interface ISpline : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IDisposable
    {
        IList<Point3D> GetPoints();
        SplineOptions GetSplineOptions();
        BSplineData GetBSplineData();

        /// <summary>
        ///  Returns true if all knots are clamped otherwise false
        /// </summary>
        bool ClampBSplineKnots();

        /// <summary>
        ///  Returns number of internal (stored) knots
        /// </summary>
        int KnotCount { get; }

        ICollection<double> Discontinuities { get; }


        void GetNurbsData(out NurbsData data, out IList<ControlPoint> controlPoints);

        ICollection<double> FindSelfIntersections(Interval interval);
        IList<Interval> TryFindHighCurvatureSpans(double curvature);
        GeometryRepairStatus Repair(double tol, out ISpline newSpline);
        ControlPoint GetControlPoint(int index);     // returns the control point at the given index
        /// <summary>
        /// side chooses the left or right derivative, which matters at a knot where the curve is
        /// only C0 or C1.
        /// </summary>
        Vector EvaluateDerivative(double param, int n, SplineTangencySide side);
        ISpline CreateScaledCopy(NonUniformScale scale);
        ISpline CreateTransformedCopy(double startParam, double endParam, Matrix trans);
        Interval GetInterval();

        /// <summary>
        /// Maps a control point index to the knot side(s) where a tangent constraint applies.
        /// </summary>
        ICollection<System.Collections.Generic.KeyValuePair<int, SplineTangencySide>> TangentSettings { get; }

        /// <summary>
        /// Extend the spline to the desired parameter range.  If extendLinearly is true then the new parts of the spline will
        /// be linear, if false then the new parts of the spline as continuing the tangent of the original spline
        /// </summary>
        /// <remarks>Not all extension are possible.  One case that is not possible
        /// is extending a clamped end of a spline in the direction of the clamp
        /// Reparameterize the curve if the end of curve is clamped and needs to be extended.
        /// A good discussion of extending a clampled b-spline may be found in the ACIS R13 spline discussion
        /// </remarks>
        /// <param name="desiredInterval">desired interval</param>
        /// <param name="extendLinearly">true if linear extension is desired</param>
        ISpline Extend(Interval desiredInterval, bool extendLinearly = false);
        IModelerCurve GetModelerCurve();
        ISpline AddKnot(double newKnotParam, int multiplicity);
        ISpline Subset(Interval newRange);
        ISpline SetPeriodic(bool periodic);
        ICollection<ISpline> SplitToBezierCurves();
    }

    public enum SurfaceType
    {
        Plane,
        Cylinder,
        Cone,
        Sphere,
        Torus,
        Modeler,
        SubDiv,
        SystemGenerated,
        Revolution,
        Nurbs = Modeler,
        BSpline = Modeler,
        Spline = Modeler,
        NurbsSurface = Modeler,
        /// <summary>A surface of none of the analytic kinds, as a loft makes it.</summary>
        Null = Modeler,
        /// <summary>A modeler face's surface of no analytic kind, as the snap code names it.</summary>
        ModelerSurface = Modeler,
        Revolve = Revolution,
        SurfaceOfRevolution = Revolution,
        ClosedSurface,
        Unknown,
        ProceduralSurface,
        Mesh,
        Sweep,
        Blend,
        SurfaceOfExtrusion,
        Unrecognized = Unknown,
        /// <summary>A face whose surface could not be had (a new value after SurfaceOfExtrusion).</summary>
        Invalid = 16,
        /// <summary>A surface swept along a straight line, read with the plane's parameter scales.</summary>
        ExtrudedPlane = SurfaceOfExtrusion,
        /// <summary>A surface of no analytic kind, written as a NURBS surface.</summary>
        General = Modeler,
        /// <summary>A surface swept by a straight line along a curve, as the pull code names it (a new value after Invalid).</summary>
        RuledSurface = 17,
        // The chamfer handle's spelling of a face with no surface to be had.
        None = Invalid,
        // The scripting wrappers' spelling of a surface of no analytic kind.
        Other = Modeler
    }

    public interface ISurface : IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface
    {
        new ISurface Clone();
        ISurface CreateTransformedCopy(Matrix trans);
        ISurface Mirror(IPlane plane);
        ISurface CreateOffsetSurface(double offset);
        /// <summary>
        /// For periodic knots the requested box must lie within one period [k, k+period].
        /// </summary>
        void GetUVKnots(BoxUV box, out IList<double> uKnots, out IList<double> vKnots);                          // if knot periodicity, range must be within interval [k,k+period]
    }

    /// <summary>
    /// Holds information on the intersection of curve with the body of the surface.
    /// </summary>
    public interface ISurfaceCurveIntPoint : IIntersectionPoint, IIntersectionGeometry
    {
        ISurfaceEvaluation First { get; }   // surface data
        ICurveEvaluation Second { get; }  // curve side
    }

    public interface ISurfaceEvaluation
    {
        ParamUV Param { get; }
        Point3D Point { get; }
        Direction Normal { get; }
    }

    public interface ISurfaceMathEvaluation : ISurfaceEvaluation
    {
        Vector UDerivative { get; }
        Vector VDerivative { get; }
        Vector UUDerivative { get; }
        Vector UVDerivative { get; }
        Vector VVDerivative { get; }
        double MinimumCurvature { get; }            // minimum normal curvature
        Direction MinimumCurvatureDirection { get; }     // direction of minimum normal curvature
        double MaximumCurvature { get; }            // maximum normal curvature
        Direction MaximumCurvatureDirection { get; }     // direction of maximum normal curvature
    }

    /// <summary>
    /// Holds information on the intersection of a surface and another surface.
    /// </summary>
    public interface ISurfaceSurfaceIntPoint : IIntersectionPoint, IIntersectionGeometry
    {
        ISurfaceEvaluation First { get; }
        ISurfaceEvaluation Second { get; }
    }

    /// <summary>
    /// Holds information on the intersection of a surface with another surface.
    /// </summary>
    public interface ISurfaceSurfaceIntersection
    {
        // The intersection point
        ICollection<ISurfaceSurfaceIntPoint> IntersectionPoints { get; }
        // The intersection curves
        ICollection<SurfaceIntersectionCurve> IntersectionCurves { get; }
    }

    public interface ITorus : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable,
        IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasFrame, IHasAxisGeometry, IHasDirectionGeometry, IHasDirection, IHasAxis
    {
        new ITorus Clone();
        ITorus CreateTransformedCopy(Matrix trans);
        ITorus Mirror(IPlane plane);
        ITorus CreateOffsetSurface(double offset);

        double MajorRadius { get; }
        double MinorRadius { get; }
        double MaxV { get; }
        ICircle Circle { get; }
    }

    public interface ITransformable
    {
        void Transform(Matrix transform);
    }

    public interface ITrimmedCurve : IBoundedGeometry, IBoundedSpatialWithExtremePointsAndSpan, IHasCurve
    {
        ICurveEvaluation ProjectPointToCurve(Point3D point);

        Interval Interval { get; }

        double Length { get; }

        Point3D[] GetPolyline(PolylineAccuracy accuracy = default(PolylineAccuracy));

        /// <summary>
        /// Equivalent to CurveUtil.EvalProportion, but a method on the base class to allow for optimizations.
        /// </summary>
        ICurveEvaluation EvalProportion(double proportion);

        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        Point3D MidPoint { get; }
        IList<ITrimmedCurve> SubCurves { get; }
        ICurve CurveCreateTransformedCopy(Matrix trans);
    }

    public interface ITrimmedCurveEvaluation : ICurveEvaluation
    {
        /// <summary>
        /// Settable so that Clone(newOwner) and persistence can rebind an evaluation to a different
        /// trimmed curve.
        /// </summary>
        ITrimmedCurve TrimmedCurveOwner { get; set; }
        ICurve Curve { get; }
        ITrimmedCurveEvaluationData GetEvaluationData();
        ITrimmedCurveEvaluation Clone();
        ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner);
        bool IsFixed { get; }
        // returns true if the evaluation is valid for the owning curve.
        // this state helps with any form of persistence.
        bool IsValid { get; }

        bool IsTangentTo(ICurveEvaluation otherPoint);
        bool IsTangentTo(ITrimmedCurve otherCurve);
        bool IsPerpendicularTo(ICurveEvaluation otherPoint);
        bool IsPerpendicularTo(ITrimmedCurve otherCurve);
        bool EqualPosition(ITrimmedCurveEvaluation otherEval);
        bool EqualPosition(ITrimmedCurveEvaluationData otherEvalData);
        // this is a weak test, as it could have the same type
        // but different evaluation functions.
        bool IsValidFor(ITrimmedCurve curve);
        bool IsOnCurve { get; }
        PointOnTrimCurveState IsOnTrimCurve { get; }
        ITrimmedCurveEvaluation Reverse { get; }
    }

    /// <summary>
    /// When stored XML names an unknown data type, deserialization falls back to
    /// UnknownTrimmedCurveEvaluationData rather than failing.
    /// </summary>
    [XmlFallback(typeof(UnknownTrimmedCurveEvaluationData))]
    public interface ITrimmedCurveEvaluationData
    {
        ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve);
        bool IsValidFor(ITrimmedCurve curve);
    }

    internal interface ITrimmedCurveEvaluationFactory
    {
        IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve);
        ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point);
        ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param);
        int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b);
        bool CheckType(ITrimmedCurveEvaluation evaluation);
    }

    public interface ITrimmedSurface : IBoundedGeometry, IBoundedSpatialWithExtremePointsAndSpan, IHasSurface
    {
        BoxUV BoxUV { get; }
        // tighten the parametric curves to be within the tolerance specified
        bool TightenPCurves(double tol);
        ITrimmedCurve SweepPath { get; }
        ITrimmedCurve SweepProfile { get; }
        void GetUVKnots(out IList<double> uKnots, out IList<double> vKnots);
        bool ContainsParam(ParamUV param);
        ISurfaceEvaluation EvalProportion(double proportionU, double proportionV);
        ICollection<ISurfaceCurveIntPoint> IntersectCurve(ITrimmedCurve curve);
        ICollection<ISurfaceCurveIntPoint> IntersectCurves(IList<ITrimmedCurve> curve);
        ISurfaceSurfaceIntersection IntersectSurface(ISurface surface);
    }

    /// <summary>
    /// An object that can find extreme points in directions defined in 3D space.
    /// </summary>
    public interface ITryGetExtremePointCurve : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        // returns false if no extreme point is found
        bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint);
        /// <summary>
        /// The ModelerBehavior argument selects which release's algorithm is used, so results for
        /// older documents stay reproducible.
        /// </summary>
        bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint);
    }

    public enum PITrimmedCurveType
    {
        Arc,
        LineSegment
    }

    public enum PointOnCurveState
    {
        OnObject,
        NotOnObject,
        Unknown
    }

    public enum PointOnTrimCurveState
    {
        OnObject,
        NotOnObject,
        Unknown
    }

    public enum IntersectionPointType
    {
        Basic,
        Tangent
    }

    public enum IntersectionCurveType
    {
        Basic,
        Tangent
    }

    /// <summary>
    /// The attribute marks this enumeration as closed for XML serialization, so adding members
    /// affects stored files.
    /// </summary>
    [XmlImmutableNotExtensibleEnumeration]
    public enum UorV
    {
        U = 1,
        V = 2,
        // The lower-case spellings the V23 scripting passes.
        u = U,
        v = V,
        // The parameter-direction spellings the V20 unsupported methods pass.
        UPar = U,
        VPar = V,
        /// <summary>
        /// This is int.MinValue, so the all-bits pattern differs from U | V (3); test with
        /// equality, not bitwise masks.
        /// </summary>
        unknownDir = -2147483648
    }

    /// <summary>
    /// Members are single bits that can be combined; Translate3DOnly is 0x07 and All is -1, so
    /// every bit is set, including bits not yet named.
    /// </summary>
    [Flags]
    public enum Transformations
    {
        None          = 0x00,
        TranslateX    = 0x01,
        TranslateY    = 0x02,
        TranslateZ    = 0x04,
        RotateX       = 0x08,
        RotateY       = 0x10,
        RotateZ       = 0x20,
        Translate3DOnly = TranslateX | TranslateY | TranslateZ,
        Rotate          = RotateX | RotateY | RotateZ,
        Scale           = 0x40,
        /// <summary>
        /// Because All is -1, (flags &amp; X) != 0 is true for every X when flags is All, and also
        /// for future members.
        /// </summary>
        All             = -1,
    }

    public enum LocationUV
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        LeftCenter,
        RightCenter,
        Center,

        /// <summary>
        /// Side names the car grid uses: a side is its middle point (top is high V, right is high U,
        /// as BoxUV reads them). Max/MaxMax are the U sides and Min/MinMax the V sides, low then high.
        /// </summary>
        TopMidLine = TopCenter,
        BottomMidLine = BottomCenter,
        LeftMidLine = LeftCenter,
        RightMidLine = RightCenter,
        MaxV = TopCenter,
        MinV = BottomCenter,
        MinU = LeftCenter,
        MaxU = RightCenter,
        Max = LeftCenter,
        MaxMax = RightCenter,
        Min = BottomCenter,
        MinMax = TopCenter,

        /// <summary>
        /// The corners as 087 GraphicsScene names them (upper is high V, left is low U).
        /// </summary>
        UpperLeft = TopLeft,
        UpperRight = TopRight,
        LowerLeft = BottomLeft,
        LowerRight = BottomRight,
        // The grid boundary drag's compass spellings of the side centers.
        North = TopCenter,
        South = BottomCenter,
        West = LeftCenter,
        East = RightCenter
    }

    /// <summary>
    /// The gaps leave room for intermediate behaviours. Current shares the value 100 with Release5,
    /// so ToString or a switch cannot tell them apart; compare values with &lt; or &gt;= rather
    /// than by name.
    /// </summary>
    public enum ModelerBehavior
    {
        Release1 = 0,
        Release2 = 20,
        Version24 = 24,
        Release3 = 30,
        Release4 = 40,
        Release5 = 100,
        Current = 100,
        Standard = Current,
        DefaultWith3DProjection = Current,
        Default = Current,
        General = Current,
        BestFull = Current,
        ComputeExpensive = Current,
        Precise = Current
    }
}

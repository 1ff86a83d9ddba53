using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The wrapper of a kernel curve (a copy of it when made with needToCopy), as the modeler's curves hand it out.
/// With the kernel a stand-in a curve holds nothing to evaluate: each query answers that nothing was found.
/// </summary>
internal partial class ModelerCurve : IModelerCurve
{
    private unsafe curve* m_curve;
    private bool m_owned;

    protected unsafe ModelerCurve(curve* c, bool needToCopy)
    {
        m_curve = c;
        m_owned = needToCopy;
    }

    public static unsafe ModelerCurve Create(curve* c, bool needToCopy)
    {
        if (c == null)
            return null;
        return new ModelerCurve(c, needToCopy);
    }

    /// <summary>
    /// A curve from B-spline data; the kernel builds it, and with the kernel a stand-in none results (null).
    /// </summary>
    public static IModelerCurve Create(BSplineData bsplineData)
    {
        return null;
    }

    public virtual unsafe bool IsDeleted()
    {
        return m_curve == null;
    }

    public virtual unsafe void Dispose()
    {
        m_curve = null;
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    /// <summary>
    /// The kernel curve's parameter range; with the kernel a stand-in it is empty.
    /// </summary>
    public virtual Interval GetInterval()
    {
        return Interval.Empty;
    }

    BSplineData IModelerCurve.GetBSplineData()
    {
        return default;
    }

    bool IModelerCurve.Reparam(Interval interval)
    {
        return false;
    }

    bool IModelerCurve.ClampBSplineKnots()
    {
        return false;
    }

    ICollection<double> IModelerCurve.Discontinuities
    {
        get { return new List<double>(); }
    }

    ICollection<double> IModelerCurve.FindSelfIntersections(Interval interval)
    {
        return new List<double>();
    }

    IList<Interval> IModelerCurve.TryFindHighCurvatureSpans(double curvature)
    {
        return new List<Interval>();
    }

    void IModelerCurve.GetNurbsData(out NurbsData data, out IList<ControlPoint> controlPoints)
    {
        data = default;
        controlPoints = new List<ControlPoint>();
    }

    GeometryRepairStatus IModelerCurve.Repair(double tol, out IModelerNurbsCurve newNurbsCurve)
    {
        newNurbsCurve = default;
        return default;
    }

    IModelerCurve IModelerCurve.Extend(Interval desiredInterval, bool extendLinearly)
    {
        return default;
    }

    IModelerCurve IModelerCurve.AddKnot(double newKnotParam, int multiplicity)
    {
        return default;
    }

    IModelerCurve IModelerCurve.Subset(Interval newRange)
    {
        return default;
    }

    IModelerCurve IModelerCurve.SimplifyKnot(double param)
    {
        return default;
    }

    ICurve IModelerCurve.Simplify(double tolerance, ref Interval newInterval)
    {
        return default;
    }

    IModelerCurve IModelerCurve.TryMakeG1()
    {
        return default;
    }

    /// <summary>
    /// A wrapper of a copy of the kernel curve.
    /// </summary>
    unsafe ICurve ICurve.Clone()
    {
        return Create(m_curve, true);
    }

    ICurve ICurve.CreateTransformedCopy(Matrix trans)
    {
        return default;
    }

    ICurve ICurve.Mirror(IPlane plane)
    {
        return default;
    }

    ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
    {
        return default;
    }

    ICurve ICurve.Reverse
    {
        get { return default; }
    }

    double ICurve.GetLength(Interval interval)
    {
        return default;
    }

    bool ICurve.TryGetLengthParam(double startParam, double length, out double endParam)
    {
        endParam = default;
        return false;
    }

    Box ICurve.GetBoundingBox(Interval interval)
    {
        return default;
    }

    Box ICurve.GetBoundingBox(Interval interval, Matrix transform)
    {
        return default;
    }

    Point3D[] ICurve.GetPolyline(Interval interval, PolylineAccuracy accuracy)
    {
        return new Point3D[0];
    }

    IEnumerable<Point3D> ICurve.WalkPolyline(Interval interval, PolylineAccuracy accuracy)
    {
        return new List<Point3D>();
    }

    bool ICurve.TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
    {
        hitPoint = default;
        return false;
    }

    bool ICurve.TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
    {
        curve = default;
        return false;
    }

    bool ICurve.TryFindMaximumCurvature(Interval interval, out double param)
    {
        param = default;
        return false;
    }

    IGeometry IGeometry.Clone()
    {
        return default;
    }

    IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
    {
        return default;
    }

    IGeometry IGeometry.Mirror(IPlane plane)
    {
        return default;
    }

    GeometryComparison IGeometry.CompareTo(IGeometry otherGeom)
    {
        return default;
    }

    object System.ICloneable.Clone()
    {
        return ((ICurve)this).Clone();
    }

    ICurve IHasCurve.Curve
    {
        get { return default; }
    }

    TCurve IHasCurve.GetCurve<TCurve>()
    {
        return default;
    }

    ICurveEvaluation IHasCurve.Evaluate(double t)
    {
        return default;
    }

    ICurveEvaluation IHasCurve.ProjectPoint(Point3D point)
    {
        return default;
    }

    IParameterization IHasCurve.Parameterization
    {
        get { return default; }
    }

    bool IHasCurve.TryFindMaximumCurvature(out double param)
    {
        param = default;
        return false;
    }

    IGeometry IHasGeometry.Geometry
    {
        get { return default; }
    }

    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
        return default;
    }

    bool IHasGeometry.IsGeometry<TGeometry>()
    {
        return false;
    }

    GeometryComparison IHasGeometry.CompareGeometry(IHasGeometry otherGeom)
    {
        return default;
    }

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
        return default;
    }

    bool ISpatial.ContainsPoint(Point3D point)
    {
        return false;
    }
    #endregion
}

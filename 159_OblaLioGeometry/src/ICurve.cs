using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// An untrimmed curve; the interval arguments pick the part of it that the caller works on.
    /// </summary>
    public interface ICurve : IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve
    {
        new ICurve Clone();
        new ICurve CreateTransformedCopy(Matrix trans);
        new ICurve Mirror(IPlane plane);
        ICurve CreateScaledCopy(NonUniformScale scale);
        ICurve Reverse { get; }

        double GetLength(Interval interval);
        bool TryGetLengthParam(double startParam, double length, out double endParam);
        Box GetBoundingBox(Interval interval);
        Box GetBoundingBox(Interval interval, Matrix transform);
        Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy = default(PolylineAccuracy));
        IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy);
        bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint);
        bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve);
        bool TryFindMaximumCurvature(Interval interval, out double param);
    }
}

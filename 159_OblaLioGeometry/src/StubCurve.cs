/*
 * A placeholder curve: nearly every ICurve and IGeometry member throws the exception built by
 * Error.NotImplementedException(this). The members that answer are the IHasGeometry and IHasCurve
 * accessors and IsGeometry, which return the object itself or an as cast of it. A StubCurve can
 * therefore be held and type-tested but not measured, cloned, transformed or compared.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// With no access modifier the class is internal to its assembly.
    /// </summary>
    [Serializable]
    class StubCurve : ExtensibleData, ICurve
    {
        #region ICurve Members

        /// <summary>
        /// This Clone and the explicit IGeometry and ICloneable Clone members all throw, so no
        /// cloning path works on a stub.
        /// </summary>
        public ICurve Clone()
        {
            throw Error.NotImplementedException(this);
        }

        public ICurveEvaluation ProjectPoint(Point3D point)
        {
            throw Error.NotImplementedException(this);
        }

        public ICurve CreateTransformedCopy(Matrix trans)
        {
            throw Error.NotImplementedException(this);
        }

        public ICurve Mirror(IPlane plane)
        {
            throw Error.NotImplementedException(this);
        }

        public ICurve CreateScaledCopy(NonUniformScale scale)
        {
            throw Error.NotImplementedException(this);
        }

        public ICurveEvaluation Evaluate(double t)
        {
            throw Error.NotImplementedException(this);
        }

        public double GetLength(Interval interval)
        {
            throw Error.NotImplementedException(this);
        }

        public bool TryGetLengthParam(double startParam, double length, out double endParam)
        {
            throw Error.NotImplementedException(this);
        }

        public double GetLengthParam(double startParam, double lengthValue, bool approxOK)
        {
            throw Error.NotImplementedException(this);
        }

        public Box GetBoundingBox(Interval interval)
        {
            throw Error.NotImplementedException(this);
        }

        public Box GetBoundingBox(Interval interval, Matrix transform)
        {
            throw Error.NotImplementedException(this);
        }

        public Point3D[] GetPolyline(Interval interval, PolylineAccuracy quality)
        {
            throw Error.NotImplementedException(this);
        }

        public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy quality)
        {
            throw Error.NotImplementedException(this);
        }

        public IParameterization Parameterization
        {
            get { throw Error.NotImplementedException(this); }
        }

        public bool TryFindMaximumCurvature(out double param)
        {
            throw Error.NotImplementedException(this);
        }

        public ICurve Reverse
        {
            get { throw Error.NotImplementedException(this); }
        }

        public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
        {
            throw Error.NotImplementedException(this);
        }

        public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
        {
            throw Error.NotImplementedException(this);
        }

        public bool TryFindMaximumCurvature(Interval interval, out double param)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region IGeometry Members

        IGeometry IGeometry.Clone()
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// CompareTo and CompareGeometry both throw, so a stub cannot be matched against other
        /// geometry.
        /// </summary>
        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            throw Error.NotImplementedException(this);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            throw Error.NotImplementedException(this);
        }

        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// The explicit ISpatial.ProjectPoint, returning a bare point, is separate from the public
        /// ProjectPoint that returns an evaluation; both throw.
        /// </summary>
        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            throw Error.NotImplementedException(this);
        }

        public bool ContainsPoint(Point3D point)
        {
            throw Error.NotImplementedException(this);
        }

        object ICloneable.Clone()
        {
            throw Error.NotImplementedException(this);

        }

        #endregion

        IGeometry IHasGeometry.Geometry
        {
            get { return this; }
        }

        /// <summary>
        /// Returns this when it is of type TGeometry and null otherwise, without throwing.
        /// </summary>
        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }

        /// <summary>
        /// True only when this object is of type TGeometry, for example ICurve.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return (this as TGeometry) != null;
        }

        ICurve IHasCurve.Curve
        {
            get { return this; }
        }

        /// <summary>
        /// The same cast as GetGeometry, applied to curve types.
        /// </summary>
        TCurve IHasCurve.GetCurve<TCurve>()
        {
            return this as TCurve;
        }

        /// <summary>
        /// CurveType throws as well, so code that branches on the curve type cannot handle a stub.
        /// </summary>
        public CurveType CurveType
        {
            get { throw Error.NotImplementedException(this); }
        }
    }

}

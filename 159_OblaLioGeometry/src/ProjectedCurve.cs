using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Represents projection of other curve to the plane
    /// </summary>
    public sealed class ProjectedCurve : ICurve
    {
        private ICurve original;
        private IPlane plane;

        /// <summary>
        /// Constructs projected curve from original
        /// </summary>
        public ProjectedCurve(ICurve original, IPlane plane)
        {
            this.original = original;
            this.plane = plane;
        }

        /// <summary>
        /// Gets original curve
        /// </summary>
        public ICurve Master
        {
            get { return original; }
        }

        /// <summary>
        /// Curve plane
        /// </summary>
        public IPlane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// Clones ProjectedCurve
        /// </summary>
        public ICurve Clone()
        {
            return new ProjectedCurve(original.Clone(), plane);
        }

        /// <summary>
        /// Projects a point on this curve
        /// </summary>
        public ICurveEvaluation ProjectPoint(Point3D point)
        {
            // Each sampled point of the original curve is projected and compared with the
            // projected test point; the first exact match wins.
            Point3D source = plane.ProjectPoint(point).Point;
            IParameterization parameterization = original.Parameterization;
            foreach (double del in Walk.Over<double>(parameterization.Range[0.0], parameterization.Range[1.0]))
            {
                ICurveEvaluation eval = original.Evaluate(del);
                if (plane.ProjectPoint(eval.Point).Point == source)
                    return Evaluate(del);
            }

            // Fallback when nothing sampled matches: projects onto the original curve in 3D and
            // keeps that parameter, so the result may not be the closest point in the plane.
            ICurveEvaluation eval2 = original.ProjectPoint(point);
            if (eval2 == null)
                return null;
            return Evaluate(eval2.Param);
        }

        /// <summary>
        /// Creates a transformed copy of this curve.
        /// </summary>
        public ICurve CreateTransformedCopy(Matrix trans)
        {
            // Identity produces a new wrapper that shares the original curve and the plane rather
            // than cloning them.
            if(trans.IsIdentity)
                return new ProjectedCurve(original, plane);

            return TransformedCurve.Create(this, trans);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public ICurve Mirror(IPlane plane)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public ICurve CreateScaledCopy(NonUniformScale scale)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Intersects a line with the polyline approximation of this curve.
        /// </summary>
        public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
        {
            Argument.IsNotNull("line", line);
            LengthArgument.IsPositive("hitDistance", hitDistance);
            // PolylineAccuracy(0) is passed as the quality for the polyline used in the hit test.
            return CurveHelper.SelectPolyline(WalkPolyline(interval, new PolylineAccuracy(0)), line, hitDistance,
                out hitPoint);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
        {
            curve = null;
            return false;
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public bool TryFindMaximumCurvature(Interval interval, out double param)
        {
            throw new NotImplementedException();
        }

        #region ICurveEvaluator Members

        /// <summary>
        /// Evaluates the <see cref="ICurve"/> at a position <paramref name="t"/>.
        /// </summary>
        /// <param name="t">The position at which to evaluate the vector.</param>
        /// <returns>An evaluated travel at position <paramref name="t"/> on the <see cref="ICurve"/>.</returns>
        /// <exception cref="ArgumentOutOfRangeException">The argument is outside the allowed range of values.</exception>
        public ICurveEvaluation Evaluate(double t)
        {
            ICurveEvaluation eval = original.Evaluate(t);
            Direction tangent = eval.Tangent;
            // The tangent has its normal component removed. A tangent along the plane normal
            // leaves a zero vector before Direction is taken.
            return new ProjectedCurveEvaluation(t, plane.ProjectPoint(eval.Point).Point,
                (tangent.UnitVector - plane.DirZ * Vector.Dot(plane.DirZ, tangent)).Direction);
        }

        /// <summary>
        /// Determines the length of this curve over a specified range of parameters.
        /// </summary>
        /// <param name="interval">The range of parameters to return length over.</param>
        /// <returns>A finite length.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public double GetLength(Interval interval)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Determines the parameter that divides a length of this curve at a division point.
        /// </summary>
        /// <param name="startParam">The starting parameter.</param>
        /// <param name="length">The length requested.</param>
        /// <param name="endParam">The return value of the end parameter.</param>
        /// <returns>True if there are <paramref name="length"/> units of <see cref="ICurve"/>
        /// following <paramref name="startParam"/> and <paramref name="endParam"/> is populated with
        /// the parameter of the divider.  False and a null value for <paramref name="endParam"/>
        /// if the curve does not have <paramref name="length"/> units following <paramref name="startParam"/>.</returns>
        public bool TryGetLengthParam(double startParam, double length, out double endParam)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Finds the bounding box for the curve over a specified range of parameters.
        /// </summary>
        /// <param name="interval">A range of parameters.</param>
        /// <returns>A <see cref="Box"/> containing the curve points over the parameter range.</returns>
        public Box GetBoundingBox(Interval interval)
        {
            return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval);
        }

        /// <summary>
        /// Finds the bounding box for the <see cref="ICurve"/> over a specified range of parameters and
        /// a specified transform.
        /// </summary>
        /// <param name="interval">A range of parameters.</param>
        /// <param name="transform">The transform to apply to the curve geometry.</param>
        /// <returns>A <see cref="Box"/> containing the curve points over the parameter range.</returns>
        public Box GetBoundingBox(Interval interval, Matrix transform)
        {
            return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval, transform);
        }
        
        /// <summary>
        /// Produces a linear interpolation of the curve.
        /// </summary>
        /// <param name="interval">The bounding parameters for the polyline.</param>
        /// <param name="quality">The quality of the approximation.</param>
        /// <returns>A set of <see cref="Point3D"/> objects on the <see cref="ICurve"/> (w/in <see cref="Accuracy.GeometricAccuracy"/>).</returns>
        public Point3D[] GetPolyline(Interval interval, PolylineAccuracy quality)
        {
            return Array.ConvertAll(original.GetPolyline(interval, quality), point => plane.ProjectPoint(point).Point);
        }

        /// <summary>
        /// Returns an enumeration of points approximating the curve within a given parameter range.
        /// </summary>
        /// <param name="interval">An interval of the parameter range to walk.</param>
        /// <param name="quality">An specification of the quality of the approximation.</param>
        /// <returns> A wrapping of the interpolated points incrementally allocated.</returns>
        public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy quality)
        {
            foreach (Point3D point in original.WalkPolyline(interval, quality))
                yield return plane.ProjectPoint(point).Point;
        }

        /// <summary>
        /// Gets the allowed parameters.
        /// </summary>
        /// <value>The <see cref="IParameterization"/> defining the minimum and maximum allowable parameters.</value>
        /// <remarks>
        /// The range may be open in either or both directions.
        /// </remarks>
        public IParameterization Parameterization
        {
            get
            {
                IParameterization orig = original.Parameterization;
                // Projection can break closure or open-range semantics, so Closed and Open are
                // reported as Other while the bounds are kept.
                return orig.Form == ParamForm.Closed || orig.Form == ParamForm.Open
                    ? new Parameterization(orig.Form, ParamType.Other, orig.Bounds)
                    : orig;
            }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public bool TryFindMaximumCurvature(out double param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the reversed curve, projected onto the same plane.
        /// </summary>
        public ICurve Reverse
        {
            get
            {
                // The projection of the reversed curve is the reversed projection, so the same
                // plane is kept.
                return new ProjectedCurve(original.Reverse, plane);
            }
        }

        IGeometry IGeometry.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
            return CreateTransformedCopy(trans);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            return Mirror(plane);
        }

        #endregion

        #region ISpatial Members

        /// <summary>
        /// Not implemented.
        /// </summary>
        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public bool ContainsPoint(Point3D point)
        {
            throw Error.NotImplementedException(this);
        }
        #endregion

        #region IComparable<ICurve> Members

        /// <summary>
        /// Not implemented.
        /// </summary>
        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            throw Error.NotImplementedException(this);
        }

        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion

        #region IHasGeometry Members

        IGeometry IHasGeometry.Geometry
        {
            get
            {
                return this;
            }
        }
        /// <summary>
        /// Gets geometry of the specified type from this instance
        /// </summary>
        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return this as TGeometry;
        }
        /// <summary>
        /// Determines if this instance of<see cref="IHasGeometry"/> contains geometry of the specified type
        /// </summary>
        public bool IsGeometry<TGeometry>()
            where TGeometry : class, IGeometry
        {
            return this is TGeometry;
        }

        #endregion

        #region IHasCurve Members

        ICurve IHasCurve.Curve
        {
            get
            {
                return this;
            }
        }

        TCurve IHasCurve.GetCurve<TCurve>()
        {
            return this as TCurve;
        }

        #endregion
    }

    /// <summary>
    /// Holds only position and tangent; higher derivatives and curvature are not available after
    /// projection.
    /// </summary>
    public sealed class ProjectedCurveEvaluation : ICurveEvaluation
    {
        private readonly double t;
        private readonly Point3D point;
        private readonly Direction tangent;
        
        public ProjectedCurveEvaluation(double t, Point3D point, Direction tangent)
        {
            this.t = t;
            this.point = point;
            this.tangent = tangent;
        }

        #region ICurveEvaluation members

        /// <summary>
        /// Gets t, the parameter where the evaluation occurred.
        /// </summary>
        public double Param
        {
            get { return t; }
        }

        /// <summary>
        /// Gets the position of this evaluation
        /// </summary>
        public Point3D Point
        {
            get { return point; }
        }

        /// <summary>
        /// Gets the unit tangent vector of this evaluation
        /// </summary>
        public Direction Tangent
        {
            get { return tangent; }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public Vector Derivative
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public Vector Derivative2
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public double Curvature
        {
            get { throw new NotImplementedException(); }
        }
        #endregion
    }
}

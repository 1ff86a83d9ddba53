/*
 * Presents a master curve seen through a matrix without copying its geometry. Most queries map
 * input points into the master's space with the inverse matrix, call the master, and map the
 * results back with the matrix. Other queries go to a fully transformed copy, which is built on
 * first use and then cached. Parameters and intervals always refer to the master's
 * parameterization.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
	public sealed class TransformedCurve: Base, ICurve
	{
		private readonly ICurve master;
		private readonly Matrix trans;
		private ICurve transformedState; // private so names don't conflict
		/// <summary>
		/// Wrapping a TransformedCurve does not nest a second wrapper. The matrices are composed as
		/// trans * oldTrans, so the old transform is applied first, and the result wraps the
		/// innermost master.
		/// </summary>
		public static TransformedCurve Create(ICurve master, Matrix trans)
		{
			if (master is TransformedCurve transformedCurve)
			{
				Matrix oldTrans = transformedCurve.trans;
				Matrix newTrans = trans * oldTrans;
				return new TransformedCurve(transformedCurve.master, newTrans);
			}
			return new TransformedCurve(master, trans);
		}

		private TransformedCurve(ICurve master, Matrix trans)
		{
			this.master = master;
			this.trans = trans;
		}

		public ICurve Transformed
		{
			get
			{
				// The transformed copy is built on first access only, because it may be costly to
				// create. Later calls reuse the cached instance.
				if (transformedState == null)
					transformedState = master.CreateTransformedCopy(trans);
				return transformedState;
			}
		}

		public ICurve Master => master;

		public Matrix Transformation => trans;

		public ICurve Clone()
		{
			return new TransformedCurve(master.Clone(), trans);
		}

		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			// The projection runs in the master's space. The evaluation that comes back keeps the
			// master's parameter and maps its geometry forward.
			return new TransformedCurveEvaluation(master.ProjectPoint(trans.Inverse * point), trans);
		}

		public ICurve CreateTransformedCopy(Matrix trans)
		{
			// The new matrix is applied after the existing one. The master is cloned rather than
			// shared with the copy.
			return new TransformedCurve(master.Clone(), trans * this.trans);
		}

		public ICurve Mirror(IPlane plane)
		{
			throw Error.NotImplementedException(this);
		}

		public ICurve CreateScaledCopy(NonUniformScale scale)
		{
			return new TransformedCurve(master.CreateScaledCopy(trans.Inverse * scale), trans);
		}

		public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
		{
			Argument.IsNotNull("line", line);
			LengthArgument.IsPositive("hitDistance", hitDistance);
			Matrix inverseTrans = trans.Inverse;
			// The line and the hit tolerance are both brought into the master's space by the
			// inverse matrix. Only a successful hit point is mapped back through trans.
			if (master.TryIntersectLine(interval, line.CreateTransformedCopy(inverseTrans), inverseTrans * hitDistance, out hitPoint))
			{
				hitPoint = trans * hitPoint;
				return true;
			}
			return false;
		}

		public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
		{
			return Transformed.TryProjectTrimmedCurve(interval, plane, out curve);
		}

		public bool TryFindMaximumCurvature(Interval interval, out double param)
		{
			return master.TryFindMaximumCurvature(interval, out param);
		}

		public ICurveEvaluation Evaluate(double t)
		{
			return new TransformedCurveEvaluation(master.Evaluate(t), trans);
		}

		public double GetLength(Interval interval)
		{
			// The length is measured on the master over the master-space interval, then converted
			// by trans.
			return trans * master.GetLength(interval);
		}

		public bool TryGetLengthParam(double startParam, double length, out double endParam)
		{
			// The requested length is converted into the master's space first, so endParam is a
			// master parameter.
			return master.TryGetLengthParam(startParam, trans.Inverse * length, out endParam);
		}

		public Box GetBoundingBox(Interval interval)
		{
			return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval);
		}

		public Box GetBoundingBox(Interval interval, Matrix transform)
		{
			return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval, transform);
		}

		public Point3D[] GetPolyline(Interval interval, PolylineAccuracy quality)
		{
			// The master's polyline vertices are mapped forward one by one. The accuracy is
			// therefore judged in the master's space.
			return Array.ConvertAll(master.GetPolyline(interval, quality), point => trans * point);
		}

		public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy quality)
		{
			foreach (Point3D point in master.WalkPolyline(interval, quality))
				yield return trans * point;
		}

		public IParameterization Parameterization => master.Parameterization;

        /// <summary>
        /// Finds the param of maximum curvature.
        /// </summary>
        /// <param name="param">Where to write the param of maximum curvature.</param>
        /// <returns>A boolean indicating success.</returns>
        public bool TryFindMaximumCurvature(out double param)
        {
            return ((IHasCurve) master).TryFindMaximumCurvature(out param);
        }

        public ICurve Reverse => new TransformedCurve(master.Reverse, trans);
        private GeometryComparison CompareTo(TransformedCurve other)
		{
			// When both wrappers share the same matrix, comparing the masters is enough. Otherwise
			// the two materialized transformed copies are compared.
			if (trans == other.trans)
				return Master.CompareGeometry(other.Master);

			return Transformed.CompareTo(other.Transformed);
		}

		private GeometryComparison CompareTo(IHasCurve other)
		{
			if (this == other)
				return GeometryComparison.Equal;
			if (other == null)
				return GeometryComparison.DifferentType;

			if (other is TransformedCurve trans )
				return CompareTo(trans);

			// A curve that is not a TransformedCurve is compared against the materialized
			// transformed copy.
			return Transformed.CompareGeometry(other);
		}
        
        IGeometry IGeometry.Clone()
        {
            return Clone();
        }
        public GeometryComparison CompareTo(IGeometry otherGeom)
        { return CompareTo(otherGeom as IHasCurve); }

        IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
        {
           return CreateTransformedCopy(trans);
        }

        IGeometry IGeometry.Mirror(IPlane plane)
        {
            return Mirror(plane);
        }

		public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			throw Error.NotImplementedException(this);
		}
		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			return trans * ((ISpatial)master).ProjectPoint(trans.Inverse * point);
		}

		public bool ContainsPoint(Point3D point)
		{
		   // Membership is tested in the master's space after mapping the point back through the
		   // inverse matrix.
		   return master.ContainsPoint( trans.Inverse * point );
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		IGeometry IHasGeometry.Geometry => this;

		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry: class, IGeometry
		{
			return this is TGeometry;
		}

		ICurve IHasCurve.Curve => this;

		TCurve IHasCurve.GetCurve<TCurve>()
		{
			return this as TCurve;
		}
	}
}

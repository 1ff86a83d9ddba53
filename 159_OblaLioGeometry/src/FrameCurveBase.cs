/*
 * Provides frame-based curves with the geometry-interface members by forwarding cloning,
 * transforming, mirroring and point projection to this same instance viewed as ICurve. Derived
 * classes supply the typed CreateTransformedCopy and Mirror. Line hits are found by sampling the
 * curve as a polyline.
 */
using System;

namespace OblaLio.Geometry
{
	[Serializable]
	public abstract class FrameCurveBase : FrameBase, IGeometry, IHasGeometry, ISpatial, ICloneable
	{
		/// <summary>
		/// Casts this to ICurve, so each member that uses it throws InvalidCastException when a
		/// derived type does not implement ICurve.
		/// </summary>
		private ICurve ICurve
		{
			get
			{
				return (ICurve)this;
			}
		}

		protected FrameCurveBase(Point3D origin, Direction dirX, Direction dirY)
			: base(origin, dirX, dirY)
		{
		}

		protected FrameCurveBase(Point3D origin, Direction dirZ)
			: base(origin, dirZ)
		{
		}

		protected FrameCurveBase(Point3D origin)
			: base(origin, Direction.DirX, Direction.DirY)
		{
		}

		protected FrameCurveBase(IHasFrame other)
			: base(other)
		{
		}

		protected FrameCurveBase()
		{
		}

		public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
		{
			Argument.IsNotNull("line", line);
			LengthArgument.IsPositive("hitDistance", hitDistance);
			// Samples the curve over interval into a polyline, then CurveHelper picks a point
			// within hitDistance of line.
			return CurveHelper.SelectPolyline(ICurve.WalkPolyline(interval, new PolylineAccuracy(0)), line, hitDistance, out hitPoint);
		}

		public IGeometry Clone()
		{
			return ICurve.Clone();
		}

		IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
		{
			return ICurve.CreateTransformedCopy(trans);
		}

		IGeometry IGeometry.Mirror(IPlane plane)
		{
			return ICurve.Mirror(plane);
		}

		public bool ContainsPoint(Point3D point)
		{
			// True only when projecting onto the curve returns a point equal to the input under
			// Point3D's equality.
			return ProjectPoint(point) == point;
		}

		public Point3D ProjectPoint(Point3D point)
		{
			return ICurve.ProjectPoint(point).Point;
		}

		object ICloneable.Clone()
		{
			return ICurve.Clone();
		}

		IGeometry IHasGeometry.Geometry
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Yields null when this instance is not a TGeometry.
		/// </summary>
		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return this is TGeometry;
		}

		public abstract ICurve CreateTransformedCopy(Matrix trans);

		public abstract ICurve Mirror(IPlane plane);
	}
}

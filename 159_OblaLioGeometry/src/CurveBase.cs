using System;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Base of curves that carry no frame (line, helix). Like <see cref="FrameCurveBase"/>, the
	/// geometry members forward to the subclass's <see cref="ICurve"/> members.
	/// </summary>
	[Serializable]
	public abstract class CurveBase : Base, IHasGeometry, ISpatial, ICloneable
	{
		/// <summary>
		/// A subclass must implement ICurve, or the members below throw InvalidCastException.
		/// </summary>
		private ICurve ICurve
		{
			get
			{
				return (ICurve)this;
			}
		}

		public abstract GeometryComparison CompareGeometry(IHasGeometry otherGeom);

		public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
		{
			Argument.IsNotNull("line", line);
			LengthArgument.IsPositive("hitDistance", hitDistance);
			// Quality 0 resolves to quality 3, an angular error of 8.4375 degrees.
			return CurveHelper.SelectPolyline(ICurve.WalkPolyline(interval, new PolylineAccuracy(0)), line, hitDistance, out hitPoint);
		}

		public IGeometry Clone()
		{
			return ICurve.Clone();
		}

		public IGeometry CreateTransformedCopy(Matrix trans)
		{
			return ICurve.CreateTransformedCopy(trans);
		}

		public IGeometry Mirror(IPlane plane)
		{
			return ICurve.Mirror(plane);
		}

		public bool ContainsPoint(Point3D point)
		{
			// Containment needs the projection to equal the point under Point3D equality.
			return ((ISpatial)this).ProjectPoint(point) == point;
		}

		Point3D ISpatial.ProjectPoint(Point3D point)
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
				return ICurve;
			}
		}

		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			// Yields null when this curve is not a TGeometry.
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return this is TGeometry;
		}

		public ICurve Curve
		{
			get
			{
				return ICurve;
			}
		}

		public TCurve GetCurve<TCurve>() where TCurve : class, ICurve
		{
			return this as TCurve;
		}
	}
}

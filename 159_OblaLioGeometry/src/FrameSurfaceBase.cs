using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Base of the analytic surfaces placed by a frame (plane, cylinder, cone, sphere, torus,
	/// revolved surface). Like <see cref="FrameCurveBase"/>, the geometry members forward to the
	/// subclass's <see cref="ISurface"/> members.
	/// </summary>
	[Serializable]
	public abstract class FrameSurfaceBase : FrameBase, IGeometry, IHasGeometry, ISpatial, ICloneable
	{
		/// <summary>
		/// A subclass must implement ISurface, or the members below throw InvalidCastException.
		/// </summary>
		private ISurface ISurface
		{
			get
			{
				return (ISurface)this;
			}
		}

		protected FrameSurfaceBase(Point3D origin, Direction dirX, Direction dirY)
			: base(origin, dirX, dirY)
		{
		}

		protected FrameSurfaceBase(Point3D origin, Direction dirZ)
			: base(origin, dirZ)
		{
		}

		protected FrameSurfaceBase(Point3D origin)
			: base(origin, Direction.DirX, Direction.DirY)
		{
		}

		protected FrameSurfaceBase(IHasFrame other)
			: base(other)
		{
		}

		protected FrameSurfaceBase()
		{
		}

		/// <summary>
		/// An analytic surface is smooth everywhere, so it has no discontinuities in U.
		/// </summary>
		public ICollection<double> DiscontinuitiesU
		{
			get { return new double[0]; }
		}

		public ICollection<double> DiscontinuitiesV
		{
			get { return new double[0]; }
		}

		/// <summary>
		/// An analytic surface has no inner knots: the knots are the ends of the box's intervals.
		/// </summary>
		public void GetUVKnots(BoxUV box, out IList<double> uKnots, out IList<double> vKnots)
		{
			uKnots = new List<double> { box.IntervalU.Start, box.IntervalU.End };
			vKnots = new List<double> { box.IntervalV.Start, box.IntervalV.End };
		}

		IGeometry IGeometry.Clone()
		{
			return ISurface.Clone();
		}

		IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
		{
			return ISurface.CreateTransformedCopy(trans);
		}

		IGeometry IGeometry.Mirror(IPlane plane)
		{
			return ISurface.Mirror(plane);
		}

		/// <summary>
		/// Containment needs the projection to equal the point under Point3D equality.
		/// </summary>
		public bool ContainsPoint(Point3D point)
		{
			return ((ISpatial)this).ProjectPoint(point) == point;
		}

		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			return ((IHasSurface)this).ProjectPoint(point).Point;
		}

		object ICloneable.Clone()
		{
			return ISurface.Clone();
		}

		IGeometry IHasGeometry.Geometry
		{
			get
			{
				return this;
			}
		}

		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return this is TGeometry;
		}
	}
}

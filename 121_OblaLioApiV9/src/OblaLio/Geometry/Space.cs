/*
 * Represents all of space as a geometry: it contains every point and projects each point onto
 * itself. Cloning, transforming and mirroring all return the same instance, and any two spaces
 * compare as the same.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
	internal class Space : ISpace, IGeometry, IHasGeometry, ISpatial, ICloneable
	{
		IGeometry IHasGeometry.Geometry { get { return this; } }
		TGeometry IHasGeometry.GetGeometry<TGeometry>() { return this as TGeometry; }
		bool IHasGeometry.IsGeometry<TGeometry>() { return this is TGeometry; }

		public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (otherGeom == null)
				return GeometryComparison.Different;
			// A non-space argument gives null from GetGeometry, which CompareTo then reports as
			// Different.
			return CompareTo(otherGeom.GetGeometry<ISpace>());
		}

		public IGeometry Clone() { return this; }
		public GeometryComparison CompareTo(IGeometry otherGeom)
		{
			// Only the type matters: any ISpace is Same, and null or any other geometry is
			// Different.
			if (!(otherGeom is ISpace))
				return GeometryComparison.Different;
			return GeometryComparison.Same;
		}
		public IGeometry CreateTransformedCopy(Matrix trans) { return this; }
		public IGeometry Mirror(IPlane plane) { return this; }
		public Point3D ProjectPoint(Point3D point) { return point; }
		public bool ContainsPoint(Point3D point) { return true; }

		object ICloneable.Clone() { return Clone(); }
	}
}

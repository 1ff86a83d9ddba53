/*
 * Geometry that stands for all of space. It contains every point, and projecting a point returns
 * that point unchanged. Cloning, transforming and mirroring return this same instance because
 * there is nothing to change. It compares equal to any other ISpace.
 */
using System;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Geometry
{
    internal class Space :
        ISpace
    {
        IGeometry IHasGeometry.Geometry => this;
        TGeometry IHasGeometry.GetGeometry<TGeometry>() => this as TGeometry;
        bool IHasGeometry.IsGeometry<TGeometry>() => this is TGeometry;

        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            if (otherGeom == null)
                return GeometryComparison.NotEqual;
            // If the other object's geometry is not an ISpace, the lookup can yield null, and
            // CompareTo then returns NotEqual.
            return CompareTo(otherGeom.GetGeometry<ISpace>());
        }

        public IGeometry Clone()
        {
            return this;
        }

        public GeometryComparison CompareTo(IGeometry otherGeom)
        {
            if (!(otherGeom is ISpace))
                return GeometryComparison.NotEqual;

            // Any two spaces are equal because they carry no parameters.
            return GeometryComparison.Equal;
        }

        public IGeometry CreateTransformedCopy(Matrix trans)
        {
            return this;
        }

        public IGeometry Mirror(IPlane plane)
        {
            return this;
        }

        public Point3D ProjectPoint(Point3D point)
        {
            return point;
        }

        public bool ContainsPoint(Point3D point)
        {
            return true;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}

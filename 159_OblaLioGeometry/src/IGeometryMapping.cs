using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Maps points and geometry to new places, such as a transform does.
    /// </summary>
    public interface IGeometryMapping
    {
        TValue Map<TValue>(TValue old) where TValue : IHasGeometry;
        Point3D Map(Point3D old);
        IGeometryMapping CreateTransformedCopy(Matrix matrix);
    }
}

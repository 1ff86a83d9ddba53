using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A geometric object: it can be copied, transformed, mirrored and compared with another.
    /// </summary>
    public interface IGeometry : IHasGeometry, ISpatial, ICloneable
    {
        new IGeometry Clone();
        IGeometry CreateTransformedCopy(Matrix trans);
        IGeometry Mirror(IPlane plane);
        GeometryComparison CompareTo(IGeometry otherGeom);
    }
}

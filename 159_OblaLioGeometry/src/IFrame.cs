using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// An origin with three orthonormal axes.
    /// </summary>
    public interface IFrame : IHasFrame, IHasOrigin, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasFrameGeometry, IHasOriginGeometry
    {
        new IFrame CreateTransformedCopy(Matrix trans);
        GeometryComparison CompareTo(IFrame other);
    }
}

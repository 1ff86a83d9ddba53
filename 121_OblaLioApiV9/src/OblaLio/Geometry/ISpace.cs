using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// The whole of space as a geometry (see <see cref="Space"/>): it contains every point.
    /// </summary>
    public interface ISpace : IGeometry, IHasGeometry, ISpatial, ICloneable
    {
    }
}

using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A bounded piece of geometry, such as a trimmed curve or surface.
    /// </summary>
    public interface IBoundedGeometry : IBoundedSpatial, IBounded, ISpatial, IHasGeometry
    {
    }
}

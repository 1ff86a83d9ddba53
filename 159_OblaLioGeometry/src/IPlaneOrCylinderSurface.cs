using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A plane or a cylinder: the surfaces whose sections by a plane are lines, circles or ellipses.
    /// </summary>
    public interface IPlaneOrCylinderSurface : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface
    {
    }
}

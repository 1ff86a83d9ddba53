using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasOriginGeometry : IGeometry, IHasGeometry, ISpatial, ICloneable, IHasOrigin
    {
    }
}

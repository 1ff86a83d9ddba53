using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasFrameGeometry : IHasOriginGeometry, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasOrigin, IHasFrame
    {
    }
}

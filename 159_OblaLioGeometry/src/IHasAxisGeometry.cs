using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasAxisGeometry : IHasOriginGeometry, IHasDirectionGeometry, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasOrigin, IHasDirection, IHasAxis
    {
    }
}

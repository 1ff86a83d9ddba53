using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasDirectionGeometry : IGeometry, IHasGeometry, ISpatial, ICloneable, IHasDirection
    {
    }
}

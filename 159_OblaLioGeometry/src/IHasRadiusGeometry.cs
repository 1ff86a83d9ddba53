using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasRadiusGeometry : IGeometry, IHasGeometry, ISpatial, ICloneable, IHasRadius
    {
    }
}

using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IBoundedSpatial : IBounded, ISpatial, IHasExtremePoints
    {
    }
}

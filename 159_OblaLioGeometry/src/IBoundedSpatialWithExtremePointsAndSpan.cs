using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IBoundedSpatialWithExtremePointsAndSpan : IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints
    {
    }
}

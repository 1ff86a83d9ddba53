using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IHasPlaneGeometry : IHasFrameGeometry, IHasDirectionGeometry, IHasOriginGeometry, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasOrigin, IHasFrame, IHasDirection, IHasPlane
    {
    }
}

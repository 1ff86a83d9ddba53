using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface ICylinder : IPlaneOrCylinderSurface, ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
    {
        new ICylinder Clone();
        new ICylinder CreateTransformedCopy(Matrix trans);
        new ICylinder Mirror(IPlane plane);
        ICurve Intersect(IPlane other);
        new ICylinder CreateOffsetSurface(double offset);
    }
}

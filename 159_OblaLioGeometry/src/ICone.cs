using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface ICone : ISurface, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
    {
        new ICone Clone();
        new ICone CreateTransformedCopy(Matrix trans);
        new ICone Mirror(IPlane plane);
        ICurve Intersect(IPlane other);
        new ICone CreateOffsetSurface(double offset);
        double HalfAngle { get; }
        Point3D Apex { get; }
        bool Contains(Direction direction);
    }
}

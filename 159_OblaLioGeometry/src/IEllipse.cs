using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public interface IEllipse : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasPlaneGeometry, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlane, IHasAxisGeometry, IHasAxis
    {
        new IEllipse Clone();
        new IEllipse CreateTransformedCopy(Matrix trans);
        new IEllipse Mirror(IPlane plane);
        double MajorRadius { get; }
        double MinorRadius { get; }
    }
}

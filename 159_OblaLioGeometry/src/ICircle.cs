using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// A circle: a radius about the origin of its frame, in the frame's XY plane.
    /// </summary>
    public interface ICircle : ICurve, IGeometry, IHasGeometry, ISpatial, ICloneable, IHasCurve, IHasPlaneGeometry, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasPlane, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
    {
        new ICircle Clone();
        new ICircle CreateTransformedCopy(Matrix trans);
        new ICircle Mirror(IPlane plane);
    }
}

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A circle in a plane as a profile, as V23's (wrapping it).
    /// </summary>
    public class CircleProfile : Profile
    {
        /// <summary>
        /// The circle of radius in the plane, centred at location (in the plane's u, v) and turned
        /// by angle.
        /// </summary>
        public CircleProfile(Plane plane, double radius, PointUV location = default(PointUV), double angle = 0.0)
            : base(Create(plane, radius, location, angle))
        {
        }

        private static V23.Geometry.CircleProfile Create(Plane plane, double radius, PointUV location, double angle)
        {
            if (plane == null)
                throw new System.ArgumentNullException("plane");
            return new V23.Geometry.CircleProfile(plane.Inner, radius, location.Inner, angle);
        }
    }
}

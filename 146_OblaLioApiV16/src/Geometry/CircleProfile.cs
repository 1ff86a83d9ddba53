using System.Collections.Generic;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// A disc of the given radius about the origin of a plane (as V19's CircleProfile, at the
    /// plane's origin).
    /// </summary>
    public class CircleProfile : Profile
    {
        public CircleProfile(Plane plane, double radius)
            : base(plane)
        {
            Radius = radius;
        }

        /// <summary>
        /// The radius of the circle.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        /// The whole circle in the plane's XY directions.
        /// </summary>
        protected override IList<ITrimmedCurve> CreateBoundary()
        {
            OblaLio.Geometry.IFrame frame = Frame.Unwrap("plane", Plane.Frame);
            return new[] { TrimmedCurve.Wrap(OblaLio.Geometry.TrimmedCurve.Create(new OblaLio.Geometry.Circle(frame.Origin, frame.DirX, frame.DirY, Radius))) };
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A planar region bounded by closed loops of curves, as V23's Profile (wrapping it), with the
    /// members the V22 callers use.
    /// </summary>
    public class Profile
    {
        internal Profile(V23.Geometry.Profile inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The region in the plane bounded by the curves.
        /// </summary>
        public Profile(Plane plane, IList<ITrimmedCurve> boundary)
        {
            if (plane == null)
                throw new System.ArgumentNullException("plane");
            Inner = new V23.Geometry.Profile(plane.Inner, TrimmedCurve.Unwrap("boundary", boundary).ToList());
        }

        internal V23.Geometry.Profile Inner { get; }

        /// <summary>
        /// The curves that bound the profile.
        /// </summary>
        public IList<ITrimmedCurve> Boundary
        {
            get { return Inner.Boundary.Select(TrimmedCurve.Wrap).ToList(); }
        }
    }
}

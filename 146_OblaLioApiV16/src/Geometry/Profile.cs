using System.Collections.Generic;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// A region of a plane bounded by curves (as V19's Profile), with the members the V16
    /// scripting calls: its plane and its boundary, which a kind of profile makes from its own
    /// measures when first asked for.
    /// </summary>
    public class Profile
    {
        IList<ITrimmedCurve> boundary;

        internal Profile(Plane plane)
        {
            Plane = plane;
        }

        /// <summary>
        /// The curves that bound the profile.
        /// </summary>
        public IList<ITrimmedCurve> Boundary
        {
            get { return boundary ?? (boundary = CreateBoundary()); }
        }

        /// <summary>
        /// The plane of the profile.
        /// </summary>
        public Plane Plane { get; private set; }

        protected virtual IList<ITrimmedCurve> CreateBoundary()
        {
            return null;
        }
    }
}

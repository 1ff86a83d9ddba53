using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// A planar region given by its plane and its closed boundary (what BodyStatic extrudes and
    /// sweeps, ISpotWeldJoint.Profile).
    /// </summary>
    [Serializable]
    public class Profile
    {
        /// <summary>
        /// The plane is fixed at construction.
        /// </summary>
        private readonly Plane plane;
        private readonly ITrimmedCurve[] boundary;

        /// <summary>
        /// Create a new Profile from the provided <paramref name="plane"/> and
        /// <paramref name="boundary"/>; ToArray fixes the segments once.
        /// </summary>
        public Profile(Plane plane, IList<ITrimmedCurve> boundary)
        {
            Argument.ObjectIsNotNull("plane", plane);
            Argument.ObjectIsNotNull("boundary", boundary);
            Argument.CollectionIsNotEmpty("boundary", boundary);
            this.plane = plane;
            this.boundary = boundary.ToArray();
        }

        public IList<ITrimmedCurve> Boundary
        {
            get { return boundary; }
        }

        /// <summary>
        /// Gets the plane for the Profile
        /// </summary>
        public Plane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// A copy of the profile mapped from its plane's frame into the given frame: the inverse of the
        /// source mapping first, then the destination mapping; the plane and each boundary segment are
        /// moved by it.
        /// </summary>
        internal Profile TransformToFrame(Frame frame)
        {
            OblaLio.Geometry.IPlane subjectPlane = Plane.Unwrap("plane", plane);
            OblaLio.Geometry.Matrix trans = OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("frame", frame))
                * OblaLio.Geometry.Matrix.CreateTransformToFrame(subjectPlane.Frame).Inverse;
            return new Profile(Plane.Wrap(subjectPlane.CreateTransformedCopy(trans)),
                boundary.Select(segment => TrimmedCurve.Wrap(OblaLio.Geometry.TrimmedCurve.Create(TrimmedCurve.Unwrap("boundary", segment), trans))).ToList());
        }
    }
}

using System.Collections.Generic;

namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// Wrapper of a modeler body (as V17's), with the member the V16 scripting calls: the point of
    /// the body nearest to a given point.
    /// </summary>
    public class Body
    {
        readonly OblaLio.Modeler.IBody subject;

        internal Body(OblaLio.Modeler.IBody subject)
        {
            this.subject = subject;
        }

        /// <summary>Null gives null.</summary>
        internal static Body Wrap(OblaLio.Modeler.IBody subject)
        {
            return subject == null ? null : new Body(subject);
        }

        /// <summary>Null gives null.</summary>
        internal static OblaLio.Modeler.IBody Unwrap(string argName, Body wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// A planar body: the region of the plane that the profile's curves bound (made as V23's
        /// planar body is made).
        /// </summary>
        public static Body CreatePlanarBody(Geometry.Plane plane, ICollection<Geometry.ITrimmedCurve> profile)
        {
            if (plane == null)
                throw new System.ArgumentNullException("plane");
            if (profile == null || profile.Count == 0)
                throw new System.ArgumentException("The profile must hold at least one curve.", "profile");
            return Wrap(OblaLio.Api.V23.Modeler.BodyStatic.CreateSection(Geometry.Plane.Unwrap("plane", plane), Geometry.TrimmedCurve.Unwrap("profile", profile)));
        }

        /// <summary>
        /// A solid made by extruding the profile along its plane's normal by the distance (made as
        /// V23's extruded profile is made).
        /// </summary>
        public static Body ExtrudeProfile(Geometry.Profile profile, double distance)
        {
            if (profile == null)
                throw new System.ArgumentNullException("profile");
            if (OblaLio.Geometry.Accuracy.LengthIsZero(distance))
                throw new System.ArgumentException("Distance cannot be zero.", "distance");
            OblaLio.Geometry.IPlane plane = Geometry.Plane.Unwrap("profile", profile.Plane);
            var section = OblaLio.Api.V23.Modeler.BodyStatic.CreateSection(plane, Geometry.TrimmedCurve.Unwrap("profile", profile.Boundary));
            var path = new List<OblaLio.Geometry.ITrimmedCurve> { new OblaLio.Geometry.LineSegment(plane.Origin, plane.Origin + distance * plane.DirZ) };
            return Wrap(OblaLio.Api.V23.Modeler.BodyStatic.SweepAlongPath(section, path));
        }

        /// <summary>
        /// A sheet body on the surface, over the region of its parameters; an empty region takes
        /// the surface's own bounds, which must then be bounded (as V23's surface body is made).
        /// </summary>
        public static Body CreateSurfaceBody(Geometry.Surface surface, Geometry.BoxUV region)
        {
            if (surface == null)
                throw new System.ArgumentNullException("surface");
            OblaLio.Geometry.ISurface modelerSurface = Geometry.Surface.Unwrap("surface", surface);
            OblaLio.Geometry.BoxUV modelerRegion = Geometry.BoxUV.Unwrap("region", region);

            double startU, endU, startV, endV;
            if (modelerRegion.IsEmpty)
            {
                OblaLio.Bounds<double?> boundsU = modelerSurface.ParameterizationU.Bounds;
                OblaLio.Bounds<double?> boundsV = modelerSurface.ParameterizationV.Bounds;
                if (boundsU.Start == null || boundsU.End == null || boundsV.Start == null || boundsV.End == null)
                {
                    throw new System.ArgumentException("Surface parameterization is unbounded, so a non-empty extent must be supplied.");
                }
                startU = boundsU.Start.Value;
                endU = boundsU.End.Value;
                startV = boundsV.Start.Value;
                endV = boundsV.End.Value;
            }
            else
            {
                startU = modelerRegion.IntervalU.Start;
                endU = modelerRegion.IntervalU.End;
                startV = modelerRegion.IntervalV.Start;
                endV = modelerRegion.IntervalV.End;
            }

            return Wrap(OblaLio.Modeler.DefaultModeler.Modeler.CreatePatchSheet(modelerSurface, startU, endU, startV, endV));
        }

        /// <summary>
        /// The point of the body nearest to the given point.
        /// </summary>
        public Geometry.Point ProjectPoint(Geometry.Point point)
        {
            return Geometry.Point.Wrap(((OblaLio.Geometry.ISpatial)subject).ProjectPoint(Geometry.Point.Unwrap("point", point)));
        }
    }
}

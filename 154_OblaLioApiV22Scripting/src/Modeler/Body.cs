using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V22.Geometry;

namespace OblaLio.Api.V22.Modeler
{
    /// <summary>
    /// A modeler body, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    public class Body
    {
        internal Body(V23.Modeler.Body inner)
        {
            Inner = inner;
        }

        internal V23.Modeler.Body Inner { get; }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Body Wrap(V23.Modeler.Body inner)
        {
            return inner == null ? null : new Body(inner);
        }

        public ICollection<Face> Faces
        {
            get { return Inner.Faces.Select(face => new Face(face)).ToList(); }
        }

        public ICollection<Edge> Edges
        {
            get { return Inner.Edges.Select(edge => new Edge(edge)).ToList(); }
        }

        /// <summary>
        /// The planar sheet body in plane bounded by the profile's closed loops.
        /// </summary>
        public static Body CreatePlanarBody(Plane plane, ICollection<ITrimmedCurve> profile)
        {
            if (plane == null)
                throw new System.ArgumentNullException("plane");
            return Wrap(V23.Modeler.Body.CreatePlanarBody(plane.Inner, TrimmedCurve.Unwrap("profile", profile)));
        }

        /// <summary>
        /// The solid made by extruding the profile along its plane's normal by distance.
        /// </summary>
        public static Body ExtrudeProfile(Profile profile, double distance)
        {
            if (profile == null)
                throw new System.ArgumentNullException("profile");
            return Wrap(V23.Modeler.Body.ExtrudeProfile(profile.Inner, distance));
        }

        /// <summary>
        /// The body made by sweeping the chain of curves along the path (as V23's SweepChain).
        /// </summary>
        public static Body SweepChain(ICollection<ITrimmedCurve> chain, ICollection<ITrimmedCurve> path)
        {
            return Wrap(V23.Modeler.Body.SweepChain(TrimmedCurve.Unwrap("chain", chain), TrimmedCurve.Unwrap("path", path)));
        }

        /// <summary>
        /// Unites the tool bodies with this body; the tool bodies are used up.
        /// </summary>
        public void Unite(ICollection<Body> toolBodies)
        {
            if (toolBodies == null)
                throw new System.ArgumentNullException("toolBodies");
            Inner.Unite(toolBodies.Select(body => body.Inner).ToList());
        }

        /// <summary>
        /// Rounds each edge as its edge round says (as V23's RoundEdges, the new faces' edges not
        /// returned).
        /// </summary>
        public void RoundEdges(ICollection<KeyValuePair<Edge, EdgeRound>> edgeRounds)
        {
            if (edgeRounds == null)
                throw new System.ArgumentNullException("edgeRounds");
            Inner.RoundEdges(edgeRounds.Select(pair =>
                new KeyValuePair<V23.Modeler.Edge, V23.Modeler.EdgeRound>(pair.Key.Inner, pair.Value.Inner)).ToList());
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ISM=OblaLio.Modeler;
using Geom=OblaLio.Geometry;
using IU=OblaLio.UserInterface;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;
using OblaLio.Commands;

namespace OblaLio.Api.V19.Unsupported
{
    using OblaLio.Api.V19.Modeler;

    /// <summary>
    /// Methods for dealing with <see cref="DesignBody"/>s.
    /// </summary>
    public class DesignBodyMethods
    {
        /// <summary>
        /// Created lazily by Static and reused for every later call.
        /// </summary>
        static UnsupportedDesignBodyMethodsStatic factory;

        static UnsupportedDesignBodyMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<UnsupportedDesignBodyMethodsStatic>()); }
        }

        ///<summary>Modify the distances of a <see cref="DesignEdge"/> collection.</summary>
        ///<param name="desEdges">A collection of <see cref="DesignEdge"/> objects.</param>
        ///<param name="distance">The distance traveled from the original position.</param>
        ///<remarks>
        /// This is an unsupported API that may change in the future.
        /// The offset edges command only moves edges normal to the faces they're adjacent to
        ///</remarks>
        public static void OffsetEdges(ICollection<DesignEdge> desEdges, double distance)
        {
            // The distance is measured normal to the adjacent faces. A single circular edge on a
            // cone can be clipped so it stops short of the apex.
            Static.OffsetEdges(desEdges, distance);
        }

        /// <summary>
        /// Get the tessellation of a <see cref="DesignBody"/> <see cref="DesignFace"/>.
        /// </summary>
        /// <param name="desFace">The body face.</param>
        /// <returns>
        /// The tessellation of the body face.
        /// Null if the face has no facet rendering.
        /// </returns>
        public static FaceTessellation GetTessellation(DesignFace desFace)
        {
            return Static.GetTessellation(desFace);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Attempts to split a nonmanifold edge 
        /// </summary>
        /// <param name="desEdge">Method will attempt to split any nonmanifold side of the edge</param>
        public static bool UnstitchNonmanifoldEdge(DesignEdge desEdge)
        {
            return Static.UnstitchNonmanifoldEdge(desEdge);
        }
        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Attempts to split a nonmanifold edge 
        /// </summary>
        /// <param name="edge">Method will attempt to split any nonmanifold side of the edge</param>
        public static Edge UnstitchNonmanifoldEdge(Edge edge, Tracker tracker)
        {
            return Static.UnstitchNonmanifoldEdge(edge, tracker);
        }

        public static bool TryMergeEdge(Edge edge, Tracker tracker)
        {
            // Returns false when the edge cannot be merged. A null tracker is passed through as
            // null.
            return Static.TryMergeEdge(edge, tracker);
        }

        /// <summary>
        /// This is an unsupported API that may change in the future.
        /// Sample the iso curves of a <see cref="DesignFace"/>.
        /// </summary>
        /// <param name="u">If true, U-ISO-curves are sampled, otherwise V-ISO-curves are sampled.</param>
        /// <param name="param">The param of the U-ISO-curve or V-ISO-curve.</param>
        public static ICollection<ITrimmedCurve> GetUVCurves(DesignFace desFace, bool u, double param)
        {
            return Static.GetUVCurves(desFace, u, param);
        }

        /// <summary>
        /// Move a design body to a new (root level) part
        /// </summary>
        public static void MoveToNewPart(IPart part, IDesignBody desBody)
        {
            // The body is moved, not copied, into the given part.
            Static.MoveToNewPart(part, desBody);
        }

        /// <summary>
        /// Move design bodies to a new (root level) part
        /// </summary>
        public static void MoveToNewPart(IPart part, ICollection<IDesignBody> desBodies)
        {
            // All bodies are moved together in one command, so they undo as one step.
            Static.MoveToNewPart(part, desBodies);
        }
}
}

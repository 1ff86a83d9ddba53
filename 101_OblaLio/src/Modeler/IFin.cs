using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// A use of an edge by one loop of a face, linked to the other fins of that loop.
    /// </summary>
    public interface IFin : ITopologyWithPrecision, IBoundedSpatial, IDebugToString
    {
        /// <summary>
        /// The unique key associated with this fin.
        /// </summary>
        Key<IFin> Key { get;}

        /// <summary>
        /// Returns the next fin at the vertex.
        /// </summary>
        IFin Next { get; }
        /// <summary>
        /// Returns the previous fin at the vertex.
        /// </summary>
        IFin Previous { get; }
        /// <summary>
        /// Returns the underlying loop.
        /// </summary>
        ILoop Loop { get; }
        /// <summary>
        /// Returns the compatible face shared by the loop.
        /// </summary>
        IFace Face { get; }
        /// <summary>
        /// The UV bounds of the fin on its face.
        /// </summary>
        BoxUV BoxUV { get; }
        /// <summary>
        /// Returns the associated edge of this fin.
        /// </summary>
        IEdge Edge { get; }

        /// <summary>
        /// Returns the 2D B-spline/polyline of this fin (a copy since the data is mutable).  May be null in some circumstances.
        /// </summary>
        BSplineData GetPcurve();

        /// <summary>
        /// Determines whether or not the fin points towards the edge's start or end vertex (e.g. if the end vertex occurs first this value will be true).
        /// </summary>
        bool IsReversed { get; set; }

        /// <summary>
        /// Returns a copy of the curve bounded properly and shared between both faces.
        /// </summary>
        ITrimmedCurve GetTrimmedCurveCopy();

        /// <summary>
        /// Returns false if this edge has an error or cannot project its edge onto the surface, otherwise true.
        /// </summary>
        bool Create2DCurve();

        /// <summary>
        /// This is the surface the fin was projected onto when it was last correctly projected
        /// </summary>
        ISurface LostSupport { get; set; }

        /// <summary>
        /// Evalute the outward normal rendering vector at the proportion along this
        /// fin's edge.
        /// </summary>
        Direction EvaluateOutwardNormalAtProportion( double proportion );

        /// <summary>
        /// Evaluate the outward normal at the parameter along the pcurve
        /// </summary>
        Direction EvaluateOutwardNormalAtParameter(double parameter);
        /// <summary>
        /// The vertex the fin starts at, following its own direction, which IsReversed can make the
        /// opposite of the edge.
        /// </summary>
        IVertex Start { get; }
        IVertex End { get; }
    }
}

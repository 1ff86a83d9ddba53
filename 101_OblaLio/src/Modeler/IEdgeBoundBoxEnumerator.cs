using System.Collections.Generic;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Enumerates the edges whose bounds overlap a queried box, letting the implementer filter the
    /// edges and stop the enumeration early.
    /// </summary>
    public interface IEdgeBoundBoxEnumerator : IEnumerator<IEdge>
    {
        /// <summary>
        /// Returns true if this edge should be returned in the enumeration of edges.
        /// This is called before Task() is called.
        /// </summary>
        bool Filter(IEdge edge);

        /// <summary>
        /// Processes each overlapping edge. The box represents the overlap of the queried box,
        /// with this edge. If true is returned, dispatch of successive edge overlaps is
        /// immediately halted and the serving IEdgeBoundBoxEnumerator.Current() will be equal
        /// to this.
        /// </summary>
        bool Task(IEdge edge, Box box);
    }
}

using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Three states let a traversal tell a node still open from one it has finished.
    /// </summary>
    public enum VisitStatus
    {
        Unvisited,
        Visiting,
        Visited,
        /// <summary>
        /// The case the walk takes for a node it has not entered yet (Visiting has its own case).
        /// </summary>
        NotVisitedOrVisiting = Unvisited,
    }

    /// <summary>
    /// Dictionary of node states used during a traversal.
    /// </summary>
    public interface IVisitStack<T> : System.Collections.Generic.IDictionary<T, VisitStatus>
    {
        /// <summary>
        /// Marks the node as open.
        /// </summary>
        void SetVisiting( T node );
        /// <summary>
        /// Marks the node as finished.
        /// </summary>
        void SetVisited( T node );
        VisitStatus GetVisitStatus( T node );
    }
}

using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V20.Modeler
{
    /// <summary>
    /// The API wrapper of a modeler edge (as V19's is written), with the members the V20 callers
    /// use.
    /// </summary>
    public class Edge : Base
    {
        internal Edge(OblaLio.Modeler.IEdge subject)
            : base(subject)
        {
        }

        /// <summary>Null in gives null out.</summary>
        internal static Edge Wrap(OblaLio.Modeler.IEdge subject)
        {
            return subject == null ? null : new Edge(subject);
        }

        /// <summary>A null wrapper is an argument error under argName.</summary>
        internal static OblaLio.Modeler.IEdge Unwrap(string argName, Edge wrapper)
        {
            Argument.ObjectIsNotNull(argName, wrapper);
            return (OblaLio.Modeler.IEdge)wrapper.RawSubject;
        }

        internal static ICollection<OblaLio.Modeler.IEdge> Unwrap(string argName, ICollection<Edge> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
    }
}

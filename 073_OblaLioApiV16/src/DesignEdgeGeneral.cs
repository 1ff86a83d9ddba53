using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for an edge occurrence, as V19's is written.
    /// </summary>
    internal class DesignEdgeGeneral : DocObjectGeneral, IDesignEdge
    {
        internal DesignEdgeGeneral(INominalEdge subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The trimmed curve of the edge: its modeler edge.
        /// </summary>
        public Geometry.ITrimmedCurve Shape
        {
            get { return Geometry.TrimmedCurve.Wrap(((INominalEdge)RawSubject).ModelerEdge); }
        }

        internal static IDesignEdge Wrap(INominalEdge subject)
        {
            return (IDesignEdge)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignEdge> Wrap(ICollection<INominalEdge> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignEdge> Wrap(IList<INominalEdge> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static INominalEdge Unwrap(string argName, IDesignEdge wrapper)
        {
            return (INominalEdge)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<INominalEdge> Unwrap(string argName, IList<IDesignEdge> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a master edge (as DesignFace is for faces). DocObjectHelper makes it for every
    /// edge that is no occurrence; an occurrence gets a DesignEdgeGeneral.
    /// </summary>
    public class DesignEdge : DocObject, IDesignEdge
    {
        internal DesignEdge(INominalEdge subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The trimmed curve of the edge.
        /// </summary>
        public Geometry.ITrimmedCurve Shape
        {
            get { return Geometry.TrimmedCurve.Wrap(Unwrap("this", this).ModelerEdge); }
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

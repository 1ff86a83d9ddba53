using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of an edge (as V19's DesignEdgeGeneral; V18 has no separate master edge wrapper, so
    /// it wraps masters too): Wrap gives the one edge wrapper of the subject, Unwrap its
    /// INominalEdge (a deleted one throws under the argument name).
    /// </summary>
    internal class DesignEdgeGeneral : DocObjectGeneral, IDesignEdge
    {
        internal DesignEdgeGeneral(INominalEdge subject)
            : base(subject)
        {
        }

        internal static IDesignEdge Wrap(INominalEdge subject)
        {
            return DocObjectHelper.CreateWrapper<DesignEdgeGeneral>(subject, edge => new DesignEdgeGeneral((INominalEdge)edge));
        }

        internal static ICollection<IDesignEdge> Wrap(ICollection<INominalEdge> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static INominalEdge Unwrap(string argName, IDesignEdge wrapper)
        {
            return (INominalEdge)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}

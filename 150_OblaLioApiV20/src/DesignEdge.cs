using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// Public wrapper for a design edge (as V19's is written), with the members the V20 callers
    /// use.
    /// </summary>
    public class DesignEdge : DocObject
    {
        internal DesignEdge(INominalEdge subject)
            : base(subject)
        {
        }

        internal static INominalEdge Unwrap(string argName, DesignEdge wrapper)
        {
            return (INominalEdge)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<INominalEdge> Unwrap(string argName, ICollection<DesignEdge> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
    }
}

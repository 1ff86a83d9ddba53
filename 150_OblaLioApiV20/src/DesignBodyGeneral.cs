using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// Wraps and unwraps design bodies through their interface (as V19's is written), with the
    /// members the V20 callers use.
    /// </summary>
    internal static class DesignBodyGeneral
    {
        internal static IDesignBody Wrap(INominalBody subject)
        {
            return DesignBody.Wrap(subject);
        }

        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<INominalBody> Unwrap(string argName, ICollection<IDesignBody> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }
    }
}

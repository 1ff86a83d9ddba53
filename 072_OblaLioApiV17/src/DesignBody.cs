using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master body (one that is no occurrence), as V19's is written. Unwrap takes any
    /// IDesignBody, a master's or an occurrence's wrapper, as the V17 scripting passes either.
    /// </summary>
    public class DesignBody : DocObject, IDesignBody
    {
        internal DesignBody(INominalBody subject)
            : base(subject)
        {
        }

        internal static INominalBody Unwrap(string argName, IDesignBody wrapper)
        {
            return (INominalBody)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<INominalBody> Unwrap(string argName, IList<IDesignBody> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}

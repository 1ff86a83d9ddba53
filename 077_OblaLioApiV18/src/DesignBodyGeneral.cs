using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of a body (as V16's and V17's DesignBodyGeneral; V18 has no separate master body
    /// wrapper, so it wraps masters too): Wrap gives the one wrapper of the subject, Unwrap its
    /// INominalBody (a deleted one throws under the argument name).
    /// </summary>
    internal class DesignBodyGeneral : DocObjectGeneral, IDesignBody
    {
        internal DesignBodyGeneral(INominalBody subject)
            : base(subject)
        {
        }

        internal static IDesignBody Wrap(INominalBody subject)
        {
            return (IDesignBody)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignBody> Wrap(ICollection<INominalBody> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IDesignBody> Wrap(IList<INominalBody> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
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

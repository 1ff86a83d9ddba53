using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a master mesh body (one that is no occurrence), as V19's is written. Unwrap takes
    /// any IDesignMesh, a master's or an occurrence's wrapper, as the V17 scripting passes either.
    /// </summary>
    public class DesignMesh : DocObject, IDesignMesh
    {
        internal DesignMesh(IMesh subject)
            : base(subject)
        {
        }

        internal static IMesh Unwrap(string argName, IDesignMesh wrapper)
        {
            return (IMesh)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<IMesh> Unwrap(string argName, ICollection<IDesignMesh> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}

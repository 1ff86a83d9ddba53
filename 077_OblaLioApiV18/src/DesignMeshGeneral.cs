using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper for a mesh body, as V19's is written.
    /// </summary>
    internal class DesignMeshGeneral : DocObjectGeneral, IDesignMesh
    {
        internal DesignMeshGeneral(IMesh subject)
            : base(subject)
        {
        }

        internal static IDesignMesh Wrap(IMesh subject)
        {
            return (IDesignMesh)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignMesh> Wrap(ICollection<IMesh> subjects)
        {
            return subjects.Select(Wrap).ToArray();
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

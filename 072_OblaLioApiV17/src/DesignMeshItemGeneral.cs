using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Unwraps mesh items (regions or topology points) to the program's mesh points, as V16's
    /// DesignMeshItemGeneral.
    /// </summary>
    internal static class DesignMeshItemGeneral
    {
        internal static IMeshPoint Unwrap(string argName, IDesignMeshItem wrapper)
        {
            return (IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<IMeshPoint> Unwrap(string argName, IList<IDesignMeshItem> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}

using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wraps and unwraps any piece of a mesh body (as V19's DesignMeshItemGeneral): a region
    /// point in its region wrapper, any other mesh point (a facet, an edge or a vertex) in its
    /// topology wrapper.
    /// </summary>
    internal static class DesignMeshItemGeneral
    {
        internal static IDesignMeshItem Wrap(IMeshPoint subject)
        {
            if (subject == null)
                return null;
            if (subject.Code == MeshPointCode.Region)
                return DesignMeshRegionGeneral.Wrap(subject);
            return DesignMeshTopologyGeneral.Wrap(subject);
        }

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

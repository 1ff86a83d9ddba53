using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for one vertex, edge or facet of a mesh body: a mesh point that its caller wraps as
    /// a single topology element (as the region wrapper is made for a region).
    /// </summary>
    internal class DesignMeshTopologyGeneral : DocObjectGeneral, IDesignMeshTopology
    {
        internal DesignMeshTopologyGeneral(IMeshPoint subject)
            : base(subject)
        {
        }

        internal static IDesignMeshTopology Wrap(IMeshPoint subject)
        {
            return DocObjectHelper.CreateWrapper<IDesignMeshTopology>(subject, s => new DesignMeshTopologyGeneral((IMeshPoint)s));
        }

        internal static ICollection<IDesignMeshTopology> Wrap(ICollection<IMeshPoint> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IMeshPoint Unwrap(string argName, IDesignMeshTopology wrapper)
        {
            return (IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}

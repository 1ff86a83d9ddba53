using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper for a region of a mesh body: a mesh point that its caller wraps as a region.
    /// </summary>
    internal class DesignMeshRegionGeneral : DocObjectGeneral, IDesignMeshRegion
    {
        internal DesignMeshRegionGeneral(IMeshPoint subject)
            : base(subject)
        {
        }

        internal static IDesignMeshRegion Wrap(IMeshPoint subject)
        {
            return DocObjectHelper.CreateWrapper<IDesignMeshRegion>(subject, s => new DesignMeshRegionGeneral((IMeshPoint)s));
        }

        internal static ICollection<IDesignMeshRegion> Wrap(ICollection<IMeshPoint> subjects)
        {
            return subjects.Select(Wrap).ToArray();
        }

        internal static IMeshPoint Unwrap(string argName, IDesignMeshRegion wrapper)
        {
            return (IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<IMeshPoint> Unwrap(string argName, ICollection<IDesignMeshRegion> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of a mesh point that stands on a mesh's topology (as V23's, over V17's base as
    /// V17's mesh region wrapper is written): Wrap gives the one wrapper of the point.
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

        internal static IMeshPoint Unwrap(string argName, IDesignMeshTopology wrapper)
        {
            return (IMeshPoint)DocObjectGeneral.Unwrap(argName, wrapper);
        }
    }
}

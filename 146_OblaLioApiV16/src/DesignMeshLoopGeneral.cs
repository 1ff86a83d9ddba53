namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a mesh loop (as V19's DesignMeshLoopGeneral and this version's
    /// DesignMeshRegionGeneral): Wrap gives the one loop wrapper of the mesh point.
    /// </summary>
    internal class DesignMeshLoopGeneral : DocObjectGeneral, IDesignMeshLoop
    {
        internal DesignMeshLoopGeneral(IMeshPoint subject)
            : base(subject)
        {
        }

        internal static IDesignMeshLoop Wrap(IMeshPoint subject)
        {
            return DocObjectHelper.CreateWrapper<IDesignMeshLoop>(subject, s => new DesignMeshLoopGeneral((IMeshPoint)s));
        }
    }
}

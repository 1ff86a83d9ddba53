namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a mesh region of a master mesh (a mesh point that is no occurrence), as V19's
    /// is written; DesignMeshRegionGeneral wraps the regions of occurrences.
    /// </summary>
    public class DesignMeshRegion : DocObject, IDesignMeshRegion
    {
        internal DesignMeshRegion(IMeshPoint subject)
            : base(subject)
        {
        }
    }
}

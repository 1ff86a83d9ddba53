namespace OblaLio.Api.V13
{
    /// <summary>
    /// A region of faces of a mesh (IDesignMeshRegion.Master).
    /// </summary>
    public class DesignMeshRegion : DesignMeshItem
    {
        internal DesignMeshRegion(OblaLio.IMeshPoint subject)
            : base(subject)
        {
        }
    }
}

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A region of facets of a mesh body.
    /// </summary>
    public interface IDesignMeshRegion : IDesignMeshItem
    {
    }
}

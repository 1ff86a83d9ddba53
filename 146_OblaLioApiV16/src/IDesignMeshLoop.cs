namespace OblaLio.Api.V16
{
    /// <summary>
    /// A loop of mesh edges (a mesh item that is no region), as V19's.
    /// </summary>
    public interface IDesignMeshLoop : IDesignMeshItem
    {
    }
}

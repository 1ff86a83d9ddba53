namespace OblaLio.Api.V23
{
    /// <summary>
    /// A loop of a design mesh's topology (as IDesignMeshRegion).
    /// </summary>
    public interface IDesignMeshLoop : IDesignMeshItem
    {
    }
}

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A region of a design mesh: a group of its faces, or a vertex point.
    /// </summary>
    public interface IDesignMeshRegion : IDesignMeshItem
    {
    }
}

namespace OblaLio.Api.V16
{
    /// <summary>
    /// A piece of a mesh body (a region, loop, facet, edge or vertex).
    /// </summary>
    public interface IDesignMeshItem : IDocObject
    {
    }
}

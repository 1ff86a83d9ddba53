namespace OblaLio.Api.V17
{
    /// <summary>
    /// A piece of a mesh body (a region, loop, facet, edge or vertex).
    /// </summary>
    public interface IDesignMeshItem : IDocObject
    {
    }
}

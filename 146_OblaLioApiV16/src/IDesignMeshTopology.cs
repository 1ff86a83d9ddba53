namespace OblaLio.Api.V16
{
    /// <summary>
    /// One vertex, edge or facet of a mesh body, as the V16 scripting picks and returns it.
    /// </summary>
    public interface IDesignMeshTopology : IDesignMeshItem
    {
    }
}

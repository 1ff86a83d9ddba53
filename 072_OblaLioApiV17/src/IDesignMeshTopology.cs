namespace OblaLio.Api.V17
{
    /// <summary>
    /// A vertex, edge or other piece of a mesh body's topology picked as a mesh point, as the V17
    /// scripting's ray fire returns it.
    /// </summary>
    public interface IDesignMeshTopology : IDesignMeshItem
    {
    }
}

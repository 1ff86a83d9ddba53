namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// A point of a design mesh (at a vertex, on an edge or on a facet) as scripts pass it. Every
    /// design mesh item wraps such a point, so any of them can be passed.
    /// </summary>
    public interface IMeshPoint : IDesignMeshItem
    {
    }
}

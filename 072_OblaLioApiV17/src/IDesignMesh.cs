namespace OblaLio.Api.V17
{
    /// <summary>
    /// A mesh body of a part, as the V17 scripting's facet commands create and change it.
    /// </summary>
    public interface IDesignMesh : IDocObject
    {
    }
}

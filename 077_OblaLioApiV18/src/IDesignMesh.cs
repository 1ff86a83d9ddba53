namespace OblaLio.Api.V18
{
    /// <summary>
    /// A mesh body of a part, as the V18 scripting's facet commands create and change it.
    /// </summary>
    public interface IDesignMesh : IDocObject
    {
    }
}

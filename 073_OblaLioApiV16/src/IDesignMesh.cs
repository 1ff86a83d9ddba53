namespace OblaLio.Api.V16
{
    /// <summary>
    /// A mesh body of a part, as the V16 scripting's facet commands create and change it.
    /// </summary>
    public interface IDesignMesh : IDocObject
    {
    }
}

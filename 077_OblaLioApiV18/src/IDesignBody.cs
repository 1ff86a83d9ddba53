namespace OblaLio.Api.V18
{
    /// <summary>
    /// A solid or surface body of a part, as the V18 scripting's commands take and return it.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
    }
}

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A solid or surface body of a part, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
    }
}

namespace OblaLio.Api.V16
{
    /// <summary>
    /// A body of a part, as the V16 scripting's commands take and return it.
    /// </summary>
    public interface IDesignBody : IDocObject
    {
    }
}

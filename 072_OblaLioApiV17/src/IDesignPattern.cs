namespace OblaLio.Api.V17
{
    /// <summary>
    /// A pattern of a part, as the V17 scripting's Delete orders the objects it deletes.
    /// </summary>
    public interface IDesignPattern : IDocObject
    {
    }
}

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A beam, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IBeam : IDocObject
    {
    }
}

namespace OblaLio.Api.V16
{
    /// <summary>
    /// A beam, as the V16 scripting's commands take and return it.
    /// </summary>
    public interface IBeam : IDocObject
    {
    }
}

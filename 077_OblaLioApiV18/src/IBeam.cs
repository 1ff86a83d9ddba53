namespace OblaLio.Api.V18
{
    /// <summary>
    /// A beam, as the V18 scripting's commands take and return it.
    /// </summary>
    public interface IBeam : IDocObject
    {
    }
}

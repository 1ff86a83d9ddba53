namespace OblaLio.Api.V16
{
    /// <summary>
    /// A datum line, as the V16 scripting takes and returns it.
    /// </summary>
    public interface IDatumLine : IDocObject
    {
    }
}

namespace OblaLio.Api.V16
{
    /// <summary>
    /// A datum point, as the V16 scripting takes and returns it.
    /// </summary>
    public interface IDatumPoint : IDocObject
    {
    }
}

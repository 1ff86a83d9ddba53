namespace OblaLio.Api.V16
{
    /// <summary>
    /// A datum plane, as the V16 scripting takes and returns it.
    /// </summary>
    public interface IDatumPlane : IDocObject
    {
    }
}

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A datum plane, as the V17 scripting's commands take it (as V16's IDatumPlane).
    /// </summary>
    public interface IDatumPlane : IDocObject
    {
    }
}

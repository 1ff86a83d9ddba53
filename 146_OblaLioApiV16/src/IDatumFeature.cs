namespace OblaLio.Api.V16
{
    /// <summary>
    /// A datum feature (a datum of a GD&amp;T frame), as the V16 scripting takes and returns it.
    /// </summary>
    public interface IDatumFeature : IDocObject
    {
    }
}

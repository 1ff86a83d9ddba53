namespace OblaLio.Api.V20.Geometry
{
    /// <summary>
    /// A bounded curve (as V19's is written), with what the V20 callers use of it: it is handed
    /// to and returned from the unsupported design body methods.
    /// </summary>
    public interface ITrimmedCurve
    {
    }
}

namespace OblaLio.Api.V16
{
    /// <summary>
    /// A sketch curve of a part as the V16 scripting's curve commands take it, as V19's: a wire
    /// curve of the design.
    /// </summary>
    public interface IDesignCurve : IWireCurve
    {
    }
}

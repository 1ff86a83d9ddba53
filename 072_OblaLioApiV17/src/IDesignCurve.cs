namespace OblaLio.Api.V17
{
    /// <summary>
    /// A sketch curve of a part, as the V17 scripting's commands take and return it.
    /// </summary>
    public interface IDesignCurve : IWireCurve
    {
    }
}

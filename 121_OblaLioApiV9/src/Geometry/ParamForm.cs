namespace OblaLio.Api.V9.Geometry
{
    /// <summary>
    /// The form of a parameter range: open, closed (the ends meet) or periodic (the parameter
    /// wraps around).
    /// </summary>
    public enum ParamForm
    {
        Open = 0,
        Closed = 1,
        Periodic = 2
    }
}

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The sense in which a circular curve or text runs; members in V13's order.
    /// </summary>
    public enum CircularSense
    {
        Clockwise,
        CounterClockwise
    }
}

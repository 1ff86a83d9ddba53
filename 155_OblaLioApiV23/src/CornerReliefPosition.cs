namespace OblaLio.Api.V23
{
    /// <summary>
    /// Where a sheet-metal corner relief sits; members in V13's order.
    /// </summary>
    public enum CornerReliefPosition
    {
        Corner,
        Middle
    }
}

namespace OblaLio.Api.V19
{
    /// <summary>
    /// How a sheet-metal form shows in the flat pattern; members in V13's order.
    /// </summary>
    public enum FlatPatternFormState
    {
        Form,
        Outline,
        None
    }
}

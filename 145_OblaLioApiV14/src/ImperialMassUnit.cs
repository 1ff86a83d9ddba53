namespace OblaLio.Api.V14
{
    /// <summary>
    /// Imperial mass units, in V19's order.
    /// </summary>
    public enum ImperialMassUnit
    {
        Pounds,
        Ounces
    }
}

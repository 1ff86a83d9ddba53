namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// How a calculator's result is shown.
    /// </summary>
    public enum CalculatorDisplayType
    {
        Chart = 0,
        Probe = 1
    }
}

namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The quick calculators; the numbers are V19's, in the order of the internal QuickCalcType.
    /// </summary>
    public enum CalculatorType
    {
        ForceX = 0,
        ForceY = 1,
        ForceZ = 2,
        MaxVelocity = 3,
        MaxPressure = 4,
        MinPressure = 5,
        MaxFluidTemperature = 6,
        MinFluidTemperature = 7,
        MeanTemperature = 8,
        MaxTemperature = 9,
        MinTemperature = 10,
        HeatTransferOnFace = 11,
        MaxStress = 12,
        MaxDeformation = 13,
        TotalVolume = 14
    }
}

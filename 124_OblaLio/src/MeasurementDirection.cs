namespace OblaLio
{
    /// <summary>
    /// Only the X and Y axes appear, each with a sign.
    /// </summary>
    public enum MeasurementDirection
    {
        PositiveX,
        NegativeX,
        PositiveY,
        NegativeY
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether the measure tool picks objects or picks its origin.
    /// </summary>
    public enum MeasureToolMode
    {
        Select,
        Origin
    }

    public enum MeasurementType
    {
        Normal,
        AngleAtIntersection,
        // The measure highlight handle's spelling of the angle measurement.
        Angle = AngleAtIntersection
    }
}

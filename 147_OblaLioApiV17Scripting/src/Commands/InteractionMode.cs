namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// How a command meets the geometry it works on (see InteractionModeHelper): touching it
    /// directly, only projecting onto it, or projecting with the sensor (the window's own mode).
    /// </summary>
    public enum InteractionMode
    {
        DirectTouch,
        ProjectionOnly,
        ProjectAndSensor
    }
}

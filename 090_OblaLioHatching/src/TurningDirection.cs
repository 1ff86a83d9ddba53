namespace OblaLio.Hatching
{
    /// <summary>
    /// Which way a loop runs; Undefined when it has no area or crosses itself.
    /// </summary>
    public enum TurningDirection
    {
        Undefined,
        Clockwise,
        AntiClockwise
    }
}

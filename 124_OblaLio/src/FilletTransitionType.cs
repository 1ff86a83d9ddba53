namespace OblaLio
{
    /// <summary>
    /// How a round turns a corner where it meets other rounds: swept around the corner, swept on a
    /// miter, or mitered and blended.
    /// </summary>
    public enum FilletTransitionType
    {
        SweepAround,
        SweepOnMiter,
        MiterBlended
    }
}

namespace OblaLio.Api.V23
{
    /// <summary>
    /// How an animation ended; members in V13's order.
    /// </summary>
    public enum AnimationResult
    {
        Exhausted,
        Stopped,
        Canceled
    }
}

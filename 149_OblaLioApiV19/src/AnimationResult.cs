namespace OblaLio.Api.V19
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

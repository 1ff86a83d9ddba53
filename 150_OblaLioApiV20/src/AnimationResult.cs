namespace OblaLio.Api.V20
{
    /// <summary>
    /// How an animation ended (as V19's, with the same members).
    /// </summary>
    public enum AnimationResult
    {
        Exhausted,
        Stopped,
        Canceled
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>
    /// How an animation ended: its animator ran out of frames, it was stopped, or it was canceled.
    /// </summary>
    public enum AnimationResult
    {
        Exhausted,
        Stopped,
        Canceled
    }
}

namespace OblaLio.UserInterface
{
    /// <summary>
    /// How an overlay ranks against others set on the same object: Normal unless asked for.
    /// </summary>
    public enum OverlayPriority
    {
        Normal,
        Highest
    }
}

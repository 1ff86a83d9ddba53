namespace OblaLio
{
    /// <summary>
    /// Whether a drawing view gets a car grid when it is made: never, or as the earlier releases
    /// made it.
    /// </summary>
    public enum CarGridAutoCreateMode
    {
        Never,
        Legacy,
    }
}

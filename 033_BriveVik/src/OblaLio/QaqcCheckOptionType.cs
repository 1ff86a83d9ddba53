namespace OblaLio
{
    /// <summary>
    /// Whether a mesh quality check (abort on skewness or aspect ratio exceeded) is on.
    /// </summary>
    public enum QaqcCheckOptionType
    {
        Disable = 0
    }
}

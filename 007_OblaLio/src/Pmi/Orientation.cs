namespace OblaLio.Pmi
{
    /// <summary>
    /// How an annotation's text is turned: along its annotation plane's x direction (Normal) or
    /// always level (Horizontal).
    /// </summary>
    public enum Orientation
    {
        Normal,
        Horizontal,
    }
}

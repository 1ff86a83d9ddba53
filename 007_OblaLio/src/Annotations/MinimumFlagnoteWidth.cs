namespace OblaLio.Annotations
{
    /// <summary>
    /// The minimum width of a flagnote, in characters: None (no minimum) and One to Six, whose
    /// values are the character counts the flagnote keeps.
    /// </summary>
    public enum MinimumFlagnoteWidth : int
    {
        None = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
    }
}

namespace OblaLio
{
    /// <summary>
    /// Left is the zero default.
    /// </summary>
    public enum TorusProjectionSide
    {
        Left,
        Right,
        Inner,
        Center,
        Outer
    }
}

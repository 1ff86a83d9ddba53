namespace OblaLio.Display
{
    /// <summary>
    /// Names which side, corner or centre of a text box is anchored.
    /// </summary>
    public enum TextAnchor
    {
        LeftSide,
        TopSide,
        RightSide,
        BottomSide,
        TopLeftCorner,
        TopRightCorner,
        BottomLeftCorner,
        BottomRightCorner,
        Center,
    }
}

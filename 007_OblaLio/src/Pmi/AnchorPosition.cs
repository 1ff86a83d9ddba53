namespace OblaLio.Pmi
{
    /// <summary>
    /// The point of an imported or exported annotation's text box that sits on its origin: a
    /// corner, side middle or center of the text, or of its frame. Each spelling the readers and
    /// writers use for one point is an alias of it.
    /// </summary>
    public enum AnchorPosition
    {
        TopLeft,
        CenterLeft,
        BottomLeft,
        TopCenter,
        Center,
        BottomCenter,
        TopRight,
        CenterRight,
        BottomRight,
        FrameTopLeft,
        FrameCenterLeft,
        FrameBottomLeft,
        FrameTopCenter,
        FrameCenterCenter,
        FrameBottomCenter,
        FrameTopRight,
        FrameCenterRight,
        FrameBottomRight,
        MiddleLeft = CenterLeft,
        MiddleCenter = Center,
        CenterCenter = Center,
        MiddleRight = CenterRight,
        MiddleUpper = TopCenter,
    }
}

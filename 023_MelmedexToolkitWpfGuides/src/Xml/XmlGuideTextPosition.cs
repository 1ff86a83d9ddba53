namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Where a guide text is placed around its control, as written in guide XML.
    /// </summary>
    public enum XmlGuideTextPosition
    {
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft
    }
}

namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// Where a guide caption is placed on its control, as written in guide XML.
    /// </summary>
    public enum XmlGuideCaptionPosition
    {
        Center,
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

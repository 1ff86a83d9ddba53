namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// The level of a heading, as written in guide XML.
    /// </summary>
    public enum XmlGuideHeadingType
    {
        H1,
        H2
    }
}

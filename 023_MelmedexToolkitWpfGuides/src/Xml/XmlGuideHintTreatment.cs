namespace Melmedex.Toolkit.Wpf.Guides.Xml
{
    /// <summary>
    /// The look of a guide hint, as written in guide XML; Default (the first, so a hint without the attribute) is the plain look.
    /// </summary>
    public enum XmlGuideHintTreatment
    {
        Default,
        Info,
        Warning,
        Error
    }
}

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema
{
    /// <summary>
    /// Level of a heading of an XML panel (the Type attribute of a Heading element). H1 and H2
    /// give the large heading sizes; any other level is shown as H3.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "Melmedex.Toolkit.Wpf.ViewModels.Xml.Schema")]
    public enum PanelHeadingType
    {
        H1,
        H2,
        H3,
    }
}

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    /// <summary>
    /// A heading element of an XML panel schema.
    /// </summary>
    public interface IXmlPanelHeading
    {
    }
}

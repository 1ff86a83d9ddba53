namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    /// <summary>
    /// One content block (topic) of an XML panel schema.
    /// </summary>
    public interface IXmlPanelContent
    {
        /// <summary>
        /// Gets the id that navigator links name as their topic.
        /// </summary>
        string Id { get; }
    }
}

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    using System.Collections.Generic;

    /// <summary>
    /// A link of the tree navigator of an XML panel schema, with its child links.
    /// </summary>
    public interface IXmlPanelTreeNavigatorLink
    {
        IEnumerable<IXmlPanelTreeNavigatorLink> ChildLinks { get; }

        /// <summary>
        /// Gets the shown title, set by <see cref="UpdateTitle"/>.
        /// </summary>
        string Title { get; }

        string Id { get; }

        /// <summary>
        /// Gets the id of the content block the link opens, or null.
        /// </summary>
        string Topic { get; }

        /// <summary>
        /// Sets <see cref="Title"/> from the link's text or its string resource in <paramref name="resources"/>.
        /// </summary>
        void UpdateTitle(IXmlPanelResources resources);
    }
}

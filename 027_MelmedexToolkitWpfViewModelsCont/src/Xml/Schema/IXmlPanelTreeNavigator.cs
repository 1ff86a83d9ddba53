namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    using System.Collections.Generic;

    /// <summary>
    /// The tree navigator of an XML panel schema: its top-level links.
    /// </summary>
    public interface IXmlPanelTreeNavigator
    {
        IEnumerable<IXmlPanelTreeNavigatorLink> Links { get; }
    }
}

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    using System.Collections.Generic;

    /// <summary>
    /// A read XML panel: its content blocks and its tree navigator.
    /// </summary>
    public interface IXmlPanelSchema
    {
        IEnumerable<IXmlPanelContent> Contents { get; }

        IXmlPanelTreeNavigator TreeNavigator { get; }
    }
}

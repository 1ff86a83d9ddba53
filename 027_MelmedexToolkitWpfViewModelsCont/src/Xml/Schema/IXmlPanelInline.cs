namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

    /// <summary>
    /// An element of an XML panel schema that is shown as inlines.
    /// </summary>
    public interface IXmlPanelInline
    {
        /// <summary>
        /// Gets the inlines that show this element, with its strings and images taken from <paramref name="resources"/>.
        /// </summary>
        ObservableCollection<IInlineBaseViewModel> GetInlines(IXmlPanelResources resources);
    }
}

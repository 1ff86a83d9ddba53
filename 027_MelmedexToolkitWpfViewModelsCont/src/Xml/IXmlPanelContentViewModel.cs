namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;

    /// <summary>
    /// Shown text of one content block of an XML panel.
    /// </summary>
    public interface IXmlPanelContentViewModel : IOptionInlineTextViewModel
    {
        /// <summary>
        /// Gets the content block of the schema this view model shows.
        /// </summary>
        IXmlPanelContent ContentSource { get; }
    }
}

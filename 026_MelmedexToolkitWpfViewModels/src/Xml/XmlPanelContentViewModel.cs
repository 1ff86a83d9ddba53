/*
 * Builds the text block view model for one panel content section. It computes its inlines once, at
 * construction, and sets wrapping, top alignment and horizontal stretch.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml
{
    internal class XmlPanelContentViewModel : OptionInlineTextViewModel, IXmlPanelContentViewModel
    {
        public XmlPanelContentViewModel(IXmlPanelContent content, IXmlPanelResources resources)
        {
            ContentSource = content;
            // The content must also implement IXmlPanelInline, or this cast throws.
            Inlines = ((IXmlPanelInline)content).GetInlines(resources);
            TextWrapping = OptionTextWrapping.Wrap;
            VerticalAlignment = OptionVerticalAlignment.Top;
            HorizontalAlignment = OptionHorizontalAlignment.Stretch;
        }

        public IXmlPanelContent ContentSource { get; }
    }
}

using System;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// The <see cref="IOptionXmlPanelViewModel"/> interface defines the properties for a XML panel control.
    /// </summary>
    public interface IOptionXmlPanelViewModel : IOptionBaseViewModel,
                                                IBaseAutomatableViewModel
    {
        /// <summary>
        /// Gets or sets the XML panel content URI.
        /// </summary>
        Uri ContentUri { get; set; }

        /// <summary>
        /// Gets or sets the XML serializer <see cref="IXmlPanelSerializer"/> property.
        /// </summary>
        IXmlPanelSerializer Serializer { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IXmlPanelResources"/> containing any associated assets (images, etc.) for the XML panel.
        /// </summary>
        IXmlPanelResources Resources { get; set; }

        /// <summary>
        /// Gets the <see cref="IOptionVirtualizedTreeViewModel{T}"/> containing the navigation structure for the XML panel.
        /// </summary>
        IOptionVirtualizedTreeViewModel<ITreeNavigatorLinkNode> TreeNavigator { get; }

        /// <summary>
        /// Gets the <see cref="IXmlPanelContentViewModel"/> containing the content for the XML panel.
        /// </summary>
        IXmlPanelContentViewModel Content { get; }

        /// <summary>
        /// Updates the XML Panel navigator and content with the available assets.
        /// </summary>
        void Update();
    }
}

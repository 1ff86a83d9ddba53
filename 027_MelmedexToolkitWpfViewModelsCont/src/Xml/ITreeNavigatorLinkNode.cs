namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml
{
    using System.Collections.Generic;

    /// <summary>
    /// One node of the tree navigator of an XML panel: a link, with its parent and child links.
    /// </summary>
    public interface ITreeNavigatorLinkNode
    {
        /// <summary>
        /// Gets the shown title of the link.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the id of the topic the link opens; null for a link that opens none.
        /// </summary>
        string Id { get; }

        bool Expanded { get; set; }

        ITreeNavigatorLinkNode Parent { get; }

        ICollection<ITreeNavigatorLinkNode> Children { get; }
    }
}

/*
 * Wraps one navigator link and, recursively, all its child links into a tree of nodes with parent
 * back-references. The link's title is resolved against the resources before the node is built, so
 * Name reads an already resolved value.
 */
using System.Collections.Generic;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml
{
    internal class TreeNavigatorLinkNode : ViewModelBase, ITreeNavigatorLinkNode
    {
        private readonly IXmlPanelTreeNavigatorLink _link;

        public TreeNavigatorLinkNode(IXmlPanelTreeNavigatorLink link, IXmlPanelResources resources)
        {
            _link = link;

            _link.UpdateTitle(resources);

            Children = new List<ITreeNavigatorLinkNode>();

            foreach (var child in _link.ChildLinks)
            {
                var node = new TreeNavigatorLinkNode(child, resources)
                {
                    Parent = this
                };

                Children.Add(node);
            }
        }

        public string Name => _link.Title;

        public string Id => _link.Id;

        /// <summary>
        /// Plain auto-property, so changing it raises no change notification; the data source reads
        /// it through GetExpanded.
        /// </summary>
        public bool Expanded { get; set; }

        public ITreeNavigatorLinkNode Parent { get; private set; }

        public ICollection<ITreeNavigatorLinkNode> Children { get; }
    }
}

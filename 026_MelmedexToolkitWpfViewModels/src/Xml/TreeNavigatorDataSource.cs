/*
 * Presents the link hierarchy of an XML panel navigator as a tree data source with at most one
 * selected link. The constructor wraps each top-level link in a node that builds its own subtree.
 * The base tree control then reads roots, children, expansion state and row view models through
 * the overrides. SelectAndExpand and FindNode let callers jump to a link by id: find the node,
 * select it, open its ancestors, then request a scroll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Tree;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Xml.Schema;
using Melmedex.Toolkit.Wpf.ViewModels.Tree;

namespace Melmedex.Toolkit.Wpf.ViewModels.Xml
{
    internal class TreeNavigatorDataSource : TreeDataSource<ITreeNavigatorLinkNode>, ITreeNavigatorDataSource
    {
        private readonly ICollection<ITreeNavigatorLinkNode> _roots;

        public TreeNavigatorDataSource(IXmlPanelTreeNavigator navigator, IXmlPanelResources resources)
        {
            _roots = new List<ITreeNavigatorLinkNode>();

            foreach (var root in navigator.Links)
            {
                _roots.Add(new TreeNavigatorLinkNode(root, resources));
            }

            // Only plain single-click selection is enabled; double-click and alt selection stay
            // off.
            IsDoubleClickSelectionEnabled = false;
            IsAltSelectionEnabled = false;
            IsSelectionEnabled = true;
        }

        public override IEnumerable Selection
        {
            get => base.Selection;
            set
            {
                // A selection holding any node without an id, or more than one node, is silently
                // dropped and the previous selection stays. An empty list passes, which is how
                // SelectAndExpand clears the selection.
                var cast = value.Cast<ITreeNavigatorLinkNode>();

                if (cast.Any(x => x.Id == null) || cast.Count() > 1)
                {
                    return;
                }

                base.Selection = value;
            }
        }

        public override IEnumerable PreSelection
        {
            get => base.PreSelection;
            set
            {
                // Unlike Selection, pre-selection allows several nodes, but it still ignores the
                // whole set if any node has no id.
                var cast = value.Cast<ITreeNavigatorLinkNode>();

                if (cast.Any(x => x.Id == null))
                {
                    return;
                }

                base.PreSelection = value;
            }
        }

        public void SelectAndExpand(ITreeNavigatorLinkNode node)
        {
            if (node == null)
            {
                Selection = new List<ITreeNavigatorLinkNode>();
                return;
            }

            Selection = new List<ITreeNavigatorLinkNode>() { node };

            // Only ancestors are expanded, not the node itself, so its row becomes visible without
            // opening its children; for a root node the loop does nothing. Expansion and scrolling
            // still happen even when the selection setter rejected the node.
            var parent = node;

            while (parent.Parent != null)
            {
                parent = parent.Parent;
                SetExpanded(parent, true);
            }

            ScrollToNode(node);
        }

        public ITreeNavigatorLinkNode FindNode(string id)
        {
            return FindNode(id, _roots);
        }

        public void Refresh()
        {
            RaiseSourceChanged(new TreeDataSourceUpdatedEventArgs<ITreeNavigatorLinkNode>
            {
                FullUpdate = true,
            });
        }

        public void ScrollToNode(ITreeNavigatorLinkNode node)
        {
            RaiseRequestScroll(new TreeDataRequestScrollEventArgs<ITreeNavigatorLinkNode>(node));
        }

        public override ITreeNavigatorLinkNode GetChild(ITreeNavigatorLinkNode parent, int index)
        {
            return parent.Children.ElementAt(index);
        }

        public override int GetChildCount(ITreeNavigatorLinkNode parent)
        {
            return parent.Children.Count;
        }

        public override bool GetExpanded(ITreeNavigatorLinkNode node)
        {
            return node.Expanded;
        }

        public override Contracts.Options.IOptionBaseViewModel GetItem(ITreeNavigatorLinkNode node, Contracts.Options.IOptionBaseViewModel oldItem)
        {
            // A recycled row view model is re-pointed at the new node, and setting Node makes it
            // copy the node's name into its text.
            if (oldItem is ITreeNavigatorLinkViewModel item)
            {
                item.Node = node;
                return item;
            }

            return new TreeNavigatorLinkViewModel
            {
                Node = node
            };
        }

        public override ITreeNavigatorLinkNode GetRoot(int index)
        {
            return _roots.ElementAt(index);
        }

        public override int GetRootCount()
        {
            return _roots.Count;
        }

        public override void SetExpanded(ITreeNavigatorLinkNode node, bool value)
        {
            node.Expanded = value;
        }

        /// <summary>
        /// Depth-first pre-order search with ordinal string equality: a parent is tested before its
        /// children and the first match wins, so duplicate ids resolve to the earliest one in tree
        /// order. Null comes back when nothing matches.
        /// </summary>
        private ITreeNavigatorLinkNode FindNode(string id, IEnumerable<ITreeNavigatorLinkNode> nodes)
        {
            foreach (var node in nodes)
            {
                if (node.Id == id)
                {
                    return node;
                }

                if (node.Children.Any())
                {
                    var child = FindNode(id, node.Children);

                    if (child != null)
                    {
                        return child;
                    }
                }
            }

            return null;
        }
    }
}

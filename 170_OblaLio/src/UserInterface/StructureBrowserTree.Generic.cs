/*
 * Tree control that shows a hierarchy of TObject tags, where subclasses supply the roots and
 * children through GetSubObjects (a null tag asks for the roots), the presenters that give images
 * and text, and a dirty flag. UpdateTree reconciles the top-level nodes with the current objects
 * and keeps the selection. Nested nodes refresh their own children only when they are expanded,
 * through BrowserTreeNode.Update. Selection is read and written as sets of tags, and user
 * selections coming through JournalSelect are re-applied and then reported by SelectedTagsChanged.
 * Three flags stop reentry, because the selection setter calls UpdateTree and UpdateTree assigns
 * the selection again.
 */
#nullable disable
using DevComponents.AdvTree;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract class StructureBrowserTree<TObject> : JournalAdvTree, IDocHolder
        where TObject : class
    {
        /// <summary>
        /// Raised after a journaled user selection, carrying the tags captured before re-selection,
        /// including the default-tag fallback.
        /// </summary>
        public event EventHandler<SubjectEventArgs<ICollection<TObject>>> SelectedTagsChanged;

        /// <summary>
        /// Handlers are removed again on Dispose. The final assignment runs UpdateTree through the
        /// setter and selects DefaultSelectedTag when nothing is selected yet.
        /// </summary>
        protected StructureBrowserTree()
        {
            AfterExpand += TreeAfterExpand;
            JournalSelect += TreeJournalSelect;
            Disposed += delegate(object sender, EventArgs e)
            {
                JournalSelect -= TreeJournalSelect;
                AfterExpand -= TreeAfterExpand;
            };
            SelectedTags = SelectedOrDefaultTags;
        }

        readonly Flag inJournalSelect = false;
        /// <summary>
        /// Captures the current selection, or the default when there is none, and pushes it back
        /// through the SelectedTags setter so the tree is refreshed and its ancestors are expanded.
        /// It then raises the event with that captured collection. The flag makes any JournalSelect
        /// fired during the re-selection return at once.
        /// </summary>
        void TreeJournalSelect(object sender, MouseEventArgs e)
        {
            if (inJournalSelect)
                return;
            ICollection<TObject> originalNodes = SelectedOrDefaultTags;
            using (new SetFlag(inJournalSelect, true))
                SelectedTags = originalNodes;
            if (SelectedTagsChanged != null)
                SelectedTagsChanged(this, new SubjectEventArgs<ICollection<TObject>>(originalNodes));
        }

        /// <summary>
        /// Runs when a node is expanded. The node is now Expanded, so Update also rebuilds its
        /// children, which loads the next level on demand.
        /// </summary>
        static void TreeAfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            Node node = e.Node;
            if (node == null)
                return;
            BrowserTreeNode trueNode = (BrowserTreeNode)node;
            trueNode.Update();
        }

        /// <summary>
        /// With nothing selected this returns a one-element collection holding DefaultSelectedTag.
        /// If that default is null, the empty selection is returned unchanged.
        /// </summary>
        public ICollection<TObject> SelectedOrDefaultTags
        {
            get
            {
                ICollection<TObject> selectedTags = SelectedTags;
                if (selectedTags.Count == 0)
                {
                    TObject defaultSelectedTag = DefaultSelectedTag;
                    if (defaultSelectedTag != null)
                        selectedTags = CollectionHelper.Collection(defaultSelectedTag);
                }
                return selectedTags;
            }
        }

        public ICollection<TObject> SelectedTags
        {
            get
            {
                // Multi-select returns a set, so two nodes that carry the same tag count once.
                // Single-select returns one tag or the shared empty collection.
                HashSet<TObject> selectedTags = new HashSet<TObject>();
                if (!MultiSelect)
                {
                    if (SelectedNode != null)
                        return CollectionHelper.Collection(((BrowserTreeNode)SelectedNode).Tag);
                    else
                        return EmptyCollection<TObject>.Default;
                }
                foreach (BrowserTreeNode node in SelectedNodes)
                    selectedTags.Add(node.Tag);
                return selectedTags;
            }
            set
            {
                // UpdateTree assigns SelectedTags again, and this guard turns that inner
                // assignment into a no-op, so the value passed here is the one applied.
                if (inSetSelectedTags)
                    return;
                using (new SetFlag(inSetSelectedTags, true))
                {
                    UpdateTree();
                    // In single-select mode a request for several tags leaves the selection as it
                    // is, although the tree has already been refreshed.
                    if (!MultiSelect && value.Count > 1)
                        return;
                    HashSet<TObject> newSelectedTags = new HashSet<TObject>(value);
                    // Every loaded node is visited, including nested ones, so tags held by nested
                    // nodes are selected too.
                    foreach (BrowserTreeNode node in CollectBrowserNodes(Nodes))
                    {
                        if (newSelectedTags.Contains(node.Tag))
                        {
                            if (MultiSelect)
                                SelectedNodes.Add(node);
                            else
                                SelectedNode = node;
                            // Expanding every ancestor makes the selected node visible. Nodes
                            // loaded by these expansions are not visited, because the node list
                            // was gathered before the loop.
                            for (Node parent = node.Parent; parent != null; parent = parent.Parent)
                                parent.ExpandAll();
                        }
                        else if (node.IsSelected)
                        {
                            if (MultiSelect)
                                SelectedNodes.Remove(node);
                            else
                                SelectedNode = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pre-order, depth-first list of the nodes loaded now, with each parent placed before its
        /// children. Collapsed levels that were never expanded contribute nothing.
        /// </summary>
        static List<BrowserTreeNode> CollectBrowserNodes(NodeCollection nodes)
        {
            List<BrowserTreeNode> result = new List<BrowserTreeNode>();
            // The typed foreach casts each Node, so a child that is not a BrowserTreeNode throws
            // InvalidCastException.
            foreach (BrowserTreeNode node in nodes)
            {
                result.Add(node);
                result.AddRange(CollectBrowserNodes(node.Nodes));
            }
            return result;
        }

        readonly Flag inUpdate = false;
        readonly Flag inSetSelectedTags = false;

        /// <summary>
        /// Skipped while undo or redo is rolling, when the subclass reports nothing to do, or when
        /// called reentrantly. DisableWriteToJournal is set during the rebuild so the programmatic
        /// selection changes are not journaled.
        /// </summary>
        protected void UpdateTree()
        {
            if (UndoManagerBase.Instance.IsRolling)
                return;
            if (!NeedsUpdate)
                return;
            if (inUpdate)
                return;
            using (new SetFlag(DisableWriteToJournal, true))
            using (new SetFlag(inUpdate, true))
            {
                BeginUpdate();
                SuspendLayout();
                try
                {
                    // The flag is cleared before rebuilding, so a NeedsUpdate check made during
                    // the rebuild sees no pending work.
                    ClearUpdateFlag();
                    DocManager.Instance.RegisterHolder(this);
                    ICollection<TObject> originalNodes = SelectedOrDefaultTags;
                    // For a class-constrained TObject, default(TObject) is null, which asks the
                    // subclass for the top-level objects.
                    IEnumerable<TObject> mainObjects = GetSubObjects(default(TObject));
                    DocManager.Instance.RegisterHolder(this);
                    BrowserTreeNode.UpdateNodes(Nodes, mainObjects);
                    // Restores the earlier selection after the nodes change. When UpdateTree was
                    // reached from the setter, this call returns at once because of the guard
                    // flag.
                    SelectedTags = originalNodes;

                }
                finally
                {
                    // The finally block always resumes layout and painting, even if a subclass
                    // override throws.
                    ResumeLayout();
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Orders siblings by TagComparer and breaks ties by each node's current index, so nodes
        /// with equal tags keep their relative order.
        /// </summary>
        class NodeComparer : IComparer<BrowserTreeNode>, System.Collections.IComparer
        {
            readonly NodeCollection nodeCollection;
            public NodeComparer(NodeCollection nodeCollection)
            {
                this.nodeCollection = nodeCollection;
            }
            public int Compare(BrowserTreeNode x, BrowserTreeNode y)
            {
                int result = TagComparer.CompareTags(x.Tag, y.Tag);
                if (result == 0)
                    result = nodeCollection.IndexOf(x).CompareTo(nodeCollection.IndexOf(y));
                return result;
            }
            public int Compare(object x, object y)
            {
                return Compare((BrowserTreeNode)x, (BrowserTreeNode)y);
            }
        }

        /// <summary>
        /// Remembers the presenter found on its first successful Update and uses it to spot when
        /// the presenter for its tag has changed.
        /// </summary>
        class BrowserTreeNode : Node
        {
            ObjectPresenter objectPresenter;
            /// <summary>
            /// Returns false when no presenter exists or the presenter differs from the remembered
            /// one. UpdateNodes then drops the node, and if the tag is still wanted it creates a
            /// fresh node with the new presenter.
            /// </summary>
            public bool Update()
            {
                ObjectPresenter currentPresenter = TreeControl.GetPresenter(Tag);
                if (currentPresenter == null)
                    return false;
                if (objectPresenter == null)
                    objectPresenter = currentPresenter;
                if (!objectPresenter.Equals(currentPresenter))
                    return false;
                int imageCount;
                Image = objectPresenter.ImageList[objectPresenter.GetImage(Tag, CustomTreeNode.CheckState.Yes, out imageCount)];
                string text, txt, helptxt;
                objectPresenter.GetName(Tag, out text, out txt, out helptxt);
                // The txt name is shown when present, otherwise text is used.
                Text = txt ?? text;

                IEnumerable<TObject> objects = TreeControl.GetSubObjects(Tag);
                // Children are fetched to decide whether the expand arrow shows, but nodes for
                // them are built only when this node is expanded.
                ExpandVisibility = objects.Any() ? eNodeExpandVisibility.Visible : eNodeExpandVisibility.Hidden;
                if (Expanded)
                    UpdateNodes(Nodes, objects);
                return true;
            }
            public TObject Tag
            {
                get
                {
                    return (TObject)base.Tag;
                }
                private set
                {
                    base.Tag = value;
                }
            }
            StructureBrowserTree<TObject> TreeControl
            {
                get
                {
                    return (StructureBrowserTree<TObject>)base.TreeControl;
                }
            }
            public static void UpdateNodes(NodeCollection nodeCollection, IEnumerable<TObject> tags)
            {
                // Built as a set, so a tag listed twice yields one node.
                HashSet<TObject> remainingObjects = new HashSet<TObject>(tags);
                List<BrowserTreeNode> oldNodes = new List<BrowserTreeNode>();

                foreach (BrowserTreeNode node in nodeCollection.OfType<BrowserTreeNode>())
                {
                    // if the node is in the updated set, just update it's presenter info and text
                    // otherwise, make sure it's removed 
                    if (remainingObjects.Contains(node.Tag))
                    {
                        // Tags whose nodes updated successfully are removed from the set so they
                        // are not added again. A failed node is removed, and its tag stays in the
                        // set to be rebuilt below.
                        if (node.Update())
                            remainingObjects.Remove(node.Tag);
                        else
                            oldNodes.Add(node);
                    }
                    else
                        oldNodes.Add(node);
                }

                // remove old nodes that don't belong
                foreach (BrowserTreeNode child in oldNodes)
                    nodeCollection.Remove(child);

                // add new nodes that were missing
                foreach (TObject tag in remainingObjects)
                {
                    BrowserTreeNode newNode = new BrowserTreeNode
                    {
                        Tag = tag,
                    };

                    // The node is added before Update because Update reaches the owning tree
                    // through TreeControl. If Update fails, the node is taken out again.
                    nodeCollection.Add(newNode);
                    if (!newNode.Update())
                        nodeCollection.Remove(newNode);
                }

                // sort to make sure nodes are in the right order
                nodeCollection.Sort(new NodeComparer(nodeCollection));
            }
        }
        public abstract ICollection<IDocument> Documents { get; }
        protected abstract ObjectPresenter GetPresenter(TObject tag);
        /// <summary>
        /// Receives null to ask for the roots, or a tag to ask for its children. It is called for
        /// every node refresh, and UpdateNodes places its results into a set.
        /// </summary>
        protected abstract IEnumerable<TObject> GetSubObjects(TObject tag);

        /// <summary>
        /// Checked by UpdateTree, which returns early when this is false.
        /// </summary>
        protected abstract bool NeedsUpdate { get; }
        protected abstract void ClearUpdateFlag();
        /// <summary>
        /// Used as the selection whenever nothing is selected. It may be null, and then the
        /// selection stays empty.
        /// </summary>
        public abstract TObject DefaultSelectedTag { get; }
    }
}

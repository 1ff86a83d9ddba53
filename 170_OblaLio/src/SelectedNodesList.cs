/*
 * Keeps a set of selected tree nodes in step with a per-node flag on the owning
 * MultiSelectTreeView: every add, remove or clear also sets or clears this list's
 * NodeSelectionState bits and raises SelectionChanged. Items must be CustomTreeNode, since each is
 * cast to read selectionState.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
    public sealed class SelectedNodesList : HashSet<TreeNode>
    {
        private readonly MultiSelectTreeView treeView;
        private readonly NodeSelectionState state;

        public event EventHandler SelectionChanged;

        private void NotifySelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public SelectedNodesList(MultiSelectTreeView treeView, NodeSelectionState state)
        {
            this.treeView = treeView;
            this.state = state;
        }

        /// <summary>
        /// These hide HashSet's methods, so calls through a base-typed reference skip flags and
        /// notification; a duplicate add still re-flags and notifies. Example: a node in state A
        /// added with state B ends in A | B.
        /// </summary>
        public new void Add(TreeNode item) // hides the base method but api is ok
        {
            base.Add(item);
            var node = (CustomTreeNode)item;
            treeView.SetSelectionState(item, (node.selectionState | state));
            NotifySelectionChanged();
        }

        public void AddRange(IEnumerable<TreeNode> collection)
        {
            foreach (var item in collection)
            {
                Add(item);
            }
            // Each Add already notified, so n items raise n + 1 events, and an empty collection
            // raises one.
            NotifySelectionChanged();
        }

        public new bool Remove(TreeNode item) // hides the base method but api is ok
        {
            var node = (CustomTreeNode)item;
            // The flag is cleared and the event raised even when the node was not in the set.
            treeView.SetSelectionState(item, (node.selectionState & ~state));
            var removed = base.Remove(item);
            NotifySelectionChanged();
            return removed;
        }

        public new void Clear() // hides the base class method but api is ok
        {
            foreach (var item in this)
            {
                var node = (CustomTreeNode)item;
                treeView.SetSelectionState(item, (node.selectionState & ~state));
            }

            base.Clear();
            NotifySelectionChanged();
        }
    }
}

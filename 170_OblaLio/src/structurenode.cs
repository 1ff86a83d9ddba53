/*
 * Base tree node that stores its tree view and tag, adds an EmptyNode placeholder child when the
 * node can have children, and attaches the shared item context menu. It also holds a thread-static
 * flag that EvaluationNodeBase.Update uses to tell whether this thread already holds the document
 * read traversal lock.
 */
using System;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// An abstract class which represents a node in a StructureTree.
    /// Contains all the generic infrastucture functions needed for the StructureTree.
    /// </summary>
    public abstract class StructureNode : CustomTreeNode
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, starting false, so a lock held on one
        /// thread never shows on another.
        /// </summary>
        [ThreadStatic]
        private static bool isDocumentTraversalLockedInThisThread;

        protected StructureNode(StructureTreeView treeView, object data)
        {
            this.treeView = treeView;
            this.Tag = data;
            // Runs from the base constructor, so CanHaveChildren is read before any derived
            // constructor body has run.
            Initialize();
        }

        private void Initialize()
        {
            if(CanHaveChildren)
            {
                this.treeView.AddNode(Nodes, new EmptyNode());
            }
            ContextMenuStrip = StructureViewPanel.ItemContextMenuStrip;
        }

        public StructureTreeView TreeView
        {
            get
            {
                return treeView;
            }
            protected set
            {
                treeView = value;
            }
        }
        
        public virtual bool ShouldAutoExpandWhenChildrenAreAdded
        {
            get
            {
                return true;
            }
        }

        internal static bool IsDocumentTraversalLockedInThisThread
        {
            get { return isDocumentTraversalLockedInThisThread; }
            set { isDocumentTraversalLockedInThisThread = value; }
        }
    }
}

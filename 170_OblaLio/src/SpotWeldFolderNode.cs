/*
 * Shows a part's spot welds as one folder node in the structure tree. UpdateCore sets a fixed
 * label, derives the check state from the welds and then rebuilds child nodes, possibly trimmed to
 * the expanded subset plus an expansion node. Nothing can be dropped onto the folder, but dragging
 * it carries every weld it holds. GetImage picks an open or closed folder by expansion and state.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Windows.Forms;
using System.Drawing;

#endregion Using directives

namespace OblaLio
{
    /// <summary>
    /// This class represents a folder containing spot welds.
    /// </summary>
    internal class SpotWeldFolderNode : PartiallyExpandableEvaluationNode<ISpotWeldFolder>
    {
        #region Constructors

        /// <summary/>
        public SpotWeldFolderNode(StructureTreeView treeView, ISpotWeldFolder obj)
            : base(treeView, obj)
        {
        }

        /// <summary/>
        public override ICollection<IEvaluation> GetChildren()
        {
            // Copies the welds into a new list on each call, so UpdateCore and drag handling each
            // get a fresh snapshot.
            return new List<IEvaluation>(Evaluation.SpotWelds);
        }

        /// <summary/>
        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Menu Processing

        /// <summary/>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // Inserts only the delete item at index, without advancing index or setting e.Cancel.
            e.InsertMenuItem(index, "DeleteNode");
        }

        #endregion Menu Processing

        #region Drag and Drop
        /// <summary/>
        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            return false;
        }

        /// <summary/>
        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            // Dragging the folder hands over every weld, so a drop handler that asks for drag
            // evaluations receives each weld rather than the folder.
            return GetChildren();
        }
        #endregion Drag and Drop


        #region protected override bool UpdateCore(bool updateChildren, BaseObject evaluation)

        /// <summary/>
        protected override bool UpdateCore(UpdateChildren updateChildren, ISpotWeldFolder evaluation,
            IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            Text = Properties.Resources.SpotWeldFolderNodeName;
            var children = GetChildren();
            State = TreeView.CollectVisibilityStatistics(children);

            // Without a child update, only the expansion states are reset; the state computed
            // above still applies.
            if (updateChildren == UpdateChildren.No)
            {
                ResetExpansionStates();
                return true;
            }

            // An always-invisible folder is forced to No and given an empty evaluation list in
            // place of its welds.
            if (IsAlwaysInvisible)
            {
                // always update children for always invisible nodes
                State = CheckState.No;
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }

            // check for too many items to show
            ICollection<IEvaluation> finalItems = children;
            var childrenCached = children as ChildEvaluationList;
            ExpansionNode expansionNode = null;
            if (childrenCached != null)
            {
                finalItems = childrenCached.GetExpandedChildren(ExpansionStates);
                // Fewer expanded children than welds means some are held back. For example, with
                // 250 welds and 100 expanded, an expansion node is made for the rest.
                if (children.Count > 0 && children.Count > finalItems.Count)
                {
                    expansionNode = childrenCached.GetExpansionNode<ISpotWeldFolder>(TreeView, ExpansionStates);
                }
            }

            // The expansion node, when present, goes in as a one-item collection; otherwise an
            // empty collection is passed.
            UpdateNodes(TreeView, this, nativeContext, Nodes, finalItems,
                expansionNode == null ? EmptyCollection<ExpansionNode>.Default : CollectionHelper.Create(expansionNode), updateChildren == UpdateChildren.Yes);
            return true;
        }
        #endregion

        /// <summary/>
        public override int GetImage(out int overlayImage)
        {
            overlayImage = -1;
            int image;
            switch (State)
            {
                case CheckState.No:
                    image = IsExpanded ? StructureViewImages.FolderOpenDimmed : StructureViewImages.FolderClosedDimmed;
                    break;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    image = IsExpanded
                                ? StructureViewImages.FolderOpenDimmedByLayer
                                : StructureViewImages.FolderClosedDimmedByLayer;
                    break;
                // Unlike the curve group, Mixed has its own folder images here. No suppress
                // overlay is added.
                case CheckState.Mixed:
                    image = IsExpanded ? StructureViewImages.FolderOpenMixed : StructureViewImages.FolderClosedMixed;
                    break;
                default:
                    image = IsExpanded ? StructureViewImages.FolderOpen : StructureViewImages.FolderClosed;
                    break;
            }

            return image;
        }

        /// <summary/>
        public override bool HasProperties { get { return false; } }
    }
}

/*
 * Shows a block folder as an always-checked node in the regular font with no check boxes, listing
 * its blocks in pages of 1000 through a BlockChildList without an extra level. When the current
 * page holds fewer blocks than the folder, a "more blocks" expansion node is added after them.
 * Drag and drop takes the whole unpaged block list as its payload, but nothing may be dropped onto
 * the folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    class BlockFolderNode : PartiallyExpandableEvaluationNode<IBlockFolder>
    {
        public BlockFolderNode(StructureTreeView treeView, IBlockFolder obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return new BlockChildList(Evaluation.Blocks.Convert<IEvaluation>(), false);
        }

        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            return false;
        }

        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            return GetChildren();
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBlockFolder evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            Text = Properties.Resources.Blocks;
            ICollection<IEvaluation> children = GetChildren();
            NodeFont = StructureViewPanel.RegularFont;
            CheckBoxes = false;
            // State is fixed to Yes here; GetImage ignores it and picks the icon only by
            // expansion.
            State = CheckState.Yes;

            // When no child update is requested, expansion states are reset and the child nodes
            // are left as they are.
            if (updateChildren == UpdateChildren.None)
            {
                ResetExpansionStates();
                return true;
            }

            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, (updateChildren == UpdateChildren.Yes));
                return true;
            }

            ICollection<IEvaluation> curvesToPopulate = children;

            ChildEvaluationList childList = children as ChildEvaluationList;
            ExpansionNode expansionNode = null;

            if (childList != null)
            {
                curvesToPopulate = childList.GetExpandedChildren(ExpansionStates);

                // For example, 2500 blocks at index 0 give a page of at most 1000, so the
                // expansion node is added; at index 2 all 2500 fit under an end of 3000 and no
                // expansion node is added.
                if (children.Count > 0 && children.Count > curvesToPopulate.Count)
                {
                    expansionNode = childList.GetExpansionNode<IBlockFolder>(TreeView, ExpansionStates);
                }
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, curvesToPopulate, expansionNode == null ? EmptyCollection<ExpansionNode>.Default : 
                CollectionHelper.Create(expansionNode), (updateChildren == UpdateChildren.Yes));
            return true;

        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;

            if (!IsExpanded)
            {
                return StructureViewImages.FolderClosed;
            }
            return StructureViewImages.FolderOpen;
        }

        public override bool HasProperties
        {
            get { return false; }
        }
    }
}

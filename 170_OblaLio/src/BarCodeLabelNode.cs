/*
 * Puts bar code labels into the structure tree: a folder node lists the labels of a bar code
 * folder, and each label gets its own leaf node. The folder pages its children through
 * BarCodeChildList, which reads an expansion index from the folder's expansion states and returns
 * captioned labels first, then the others, with a limit that grows by 1000 per step. When more
 * labels exist than are listed, the folder adds one expansion node that carries the current index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    [NodeHelperType(typeof(IBarcodeLabel))]
    [TargetInfo(typeof(object))]
    class BarCodeNode : EvaluationNode<IBarcodeLabel>
    {
        public BarCodeNode(StructureTreeView treeView, IBarcodeLabel barCode) :
                    base(treeView, barCode)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }
        
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBarcodeLabel barCode, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, barCode, nativeContext);
            
            // The label is named by its caption, whose description also becomes the tooltip;
            // without a caption the plain name is used, and failing that the bar code default
            // name.
            ICaption caption = CaptionHelper.GetCaption(barCode);
            if (caption != null)
            {
                this.Text = caption.Name;
                this.ToolTipText = caption.Description;
            }
            else
            {
                string name;
                if (CaptionHelper.TryGetName(barCode, out name))
                    this.Text = name;
                else
                    this.Text = global::OblaLio.Annotations.BarcodeLabel.DefaultName;
            }

            this.State = TreeView.GetVisibilityOrLayerVisibility(barCode);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            // Hidden labels get a dimmed image, and labels hidden by their layer get the layer
            // variant; every other state shows the normal image.
            switch (this.State)
            {
                case CheckState.No:
                    return StructureViewImages.BarCodeDimmed;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    return StructureViewImages.BarCodeDimmedByLayer;
            }

            return StructureViewImages.BarCode;
        }
    }

    [NodeHelperType(typeof(IBarCodeFolder))]
    [TargetInfo(typeof(object))]
    class BarCodeFolderNode : PartiallyExpandableEvaluationNode<IBarCodeFolder>
    {
        public BarCodeFolderNode(StructureTreeView treeView, IBarCodeFolder obj)
            :
                base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return new CollectionConverter<IBarcodeLabel, IEvaluation>(this.Evaluation.BarCodes);
        }

        public override bool CanHaveChildren
        {
            get { return true; }
        }

        /// <summary>
        /// Only a delete item is inserted, and the menu is never cancelled here.
        /// </summary>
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
            // The drag and drop evaluations are all of the folder's bar codes.
            return GetChildren();
        }

        protected override bool UpdateCore(
                UpdateChildren updateChildren,
                IBarCodeFolder folder,
                IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, folder, nativeContext);
            this.Text = Resources.BarCodes;
            this.NodeFont = StructureViewPanel.RegularFont;

            ICollection<IBarcodeLabel> children = folder.BarCodes;
            // The folder state is gathered from the visibility of all its labels, whether or not
            // they are currently listed.
            this.State = TreeView.CollectVisibilityStatistics(children);
            // With UpdateChildren.None the child nodes are left as they are and the expansion
            // states are reset.
            if (updateChildren == UpdateChildren.None)
            {
                ResetExpansionStates();
                return true;
            }

            // An always invisible folder is forced to No and given an empty child list.
            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                UpdateNodes(
                        TreeView,
                        this,
                        nativeContext,
                        this.Nodes,
                        EmptyCollection<IEvaluation>.Default,
                        updateChildren == UpdateChildren.Yes);
                return true;
            }

            List<ExpansionNode> extraNodes = new List<ExpansionNode>();
            ICollection<IEvaluation> nodes;
            if (children.Count == 0)
            {
                nodes = EmptyCollection<IEvaluation>.Default;
            }
            else
            {
                // extraLevel is false here, so the index from the expansion states is used as is.
                BarCodeChildList childList = new BarCodeChildList(children, false);
                nodes = childList.GetExpandedChildren(ExpansionStates);
                // One expansion node is added when the page holds fewer labels than the folder:
                // with 1500 labels and none captioned, index 0 lists 1000 and adds the node.
                if (childList.Count > nodes.Count)
                {
                    extraNodes.Add(childList.GetExpansionNode<IBarCodeFolder>(
                                TreeView,
                                ExpansionStates));
                }
            }

            UpdateNodes(
                    TreeView,
                    this,
                    nativeContext,
                    this.Nodes,
                    nodes,
                    extraNodes,
                    updateChildren == UpdateChildren.Yes);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            if (this.IsExpanded)
            {
                return StructureViewImages.FolderOpen;
            }
            else
            {
                return StructureViewImages.FolderClosed;
            }
        }

        public override bool HasProperties
        {
            get { return false; }
        }
    }

    class BarCodeChildList : ChildEvaluationList
    {
        private readonly bool extraLevel;
        /// <summary>
        /// Page size: each expansion step raises the limit by this many labels.
        /// </summary>
        private const int maxNodes = 1000;

        public BarCodeChildList(ICollection<IBarcodeLabel> children, bool extraLevel)
            : base(CollectionHelper.ToArray(children))
        {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
        {
            // With an extra level the first index stands for that level itself, so index 0 becomes
            // -1 and yields no children.
            int index = this.GetIndex<IBarcodeLabel>(states);
            if (extraLevel)
            {
                index--;
            }
            if (index < 0)
            {
                return EmptyCollection<IEvaluation>.Default;
            }

            List<IEvaluation> barCodeNodes = new List<IEvaluation>();
            List<IEvaluation> others = new List<IEvaluation>();
            // The limit grows with the index: index 0 allows 1000 labels, index 2 allows 3000.
            int max = (index + 1) * maxNodes;
            foreach (IBarcodeLabel child in this)
            {
                if (CaptionHelper.GetCaption(child) != null)
                    barCodeNodes.Add(child);
                else
                    others.Add(child);
                // Once the captioned labels alone reach the limit they are returned without any
                // uncaptioned ones.
                if (barCodeNodes.Count == max)
                    return barCodeNodes;
            }

            // Uncaptioned labels fill the rest only past the first step or when nothing is
            // captioned: with 10 captioned among 1500, index 0 returns just those 10, and index 1
            // returns all 1500 with the captioned ones first.
            if ((index != 0) || (barCodeNodes.Count <= 0))
            {
                while (barCodeNodes.Count < max && others.Count > 0)
                {
                    IEvaluation nonBarCodeNode = others[0];
                    others.RemoveAt(0);
                    barCodeNodes.Add(nonBarCodeNode);
                }
            }

            return barCodeNodes;
        }

        public override ExpansionNode GetExpansionNode<TParent>(
                StructureTreeView treeView,
                IDictionary<Type, int> states)
        {
            int index = this.GetIndex<IBarcodeLabel>(states);
            // The node carries the current index; its text is the folder title only for index 0
            // with an extra level, otherwise the more bar codes text.
            return new ExpansionNode<TParent, IBarcodeLabel>(treeView, index)
                    {
                        Text = extraLevel && index == 0 ? Resources.BarCodes : Resources.MoreBarCodes,
                        ToolTipText = Resources.BarCodeSubFolderTooltip
                    };
        }
    }
}

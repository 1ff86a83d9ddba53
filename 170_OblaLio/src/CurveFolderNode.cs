/*
 * Shows a folder of sketch curves in the structure tree. GetChildren takes the folder's curves
 * and, when curve groups are enabled, drops every live curve held by a group. UpdateCore shows the
 * remaining curves page by page through SketchCurveChildList and ExpansionStates, puts the groups
 * themselves in front, and adds an expansion node when curves stay hidden. The folder icon follows
 * the expanded flag and the combined visibility state of the ungrouped curves.
 */
namespace OblaLio
{
    #region using directives
    using OblaLio.UserInterface;
    using OblaLio.Collections;
    using System.Collections.Generic;
    using OblaLio.Sketch;
    using System.Linq;
    #endregion

    class CurveFolderNode : PartiallyExpandableEvaluationNode<ICurveFolder>
    {
        public CurveFolderNode(StructureTreeView treeView, ICurveFolder obj)
            : base(treeView, obj)
        {
        }
        public override ICollection<IEvaluation> GetChildren()
        {
            var curves = this.Evaluation.GetCurves();
            if (IncubatorOptions.CurveGroups)
            {
                var groups = this.Evaluation.Sources.SelectMany(container => container.GetChildren<ISketchCurveGroup>()).ToList();
                // Only live curves of the groups found among the folder's sources are gathered, so
                // a group's dead curves are not removed from the folder list.
                var allCurvesInGroups = new Set<ISketchCurve>();

                foreach (var group in groups)
                {
                    var curvesInGroup = group.SketchCurves.Where(curve => curve.IsAlive()).ToList();
                    if (curvesInGroup.Any())
                        allCurvesInGroups.AddRange(curvesInGroup);
                }

                // Membership is tested by reference equality with a linear scan of the set, so the
                // cost grows with folder curves × grouped curves.
                curves = curves.Where(curve => !allCurvesInGroups.Any(groupCurve => curve == groupCurve)).ToList();
            }

            return new SketchCurveChildList(curves, false);
        }
        public override bool CanHaveChildren { get { return true; } }
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // EditLayoutSketch is offered only when the folder's parent has at least one datum and
            // the super sketcher license flag is off; DeleteNode is always added.
            if (Evaluation.Parent.GetChildren<IDatum>().Any() && !License.Instance.IsSuperSketcherEnabled)
                e.InsertMenuItem(index++, "EditLayoutSketch");
            e.InsertMenuItem(index, "DeleteNode");
        }
        #region Drag and drop
        public override bool AllowDrop(System.Windows.Forms.TreeNode draggedNode, System.Nullable<System.Drawing.Point> targetPoint)
        {
            return false;
        }

        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            // Dragging the folder carries its ungrouped curves, not the groups.
            return GetChildren();
        }
        #endregion

        protected override bool UpdateCore(UpdateChildren updateChildren, ICurveFolder evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            Text = Properties.Resources.Curves;
            var children = GetChildren();

            // An active sketching datum takes priority over the current-part check and forces the
            // regular font; italics mark the folder of the active window's current part.
            if (InteractionWindow.ActiveWindow != null && InteractionWindow.ActiveWindow.ActiveDatumForSketching != null)
                NodeFont = StructureViewPanel.RegularFont;
            else if (CurrentPartHelper.GetCurrentPart(InteractionWindow.ActiveWindow) == evaluation.Parent)
                NodeFont = StructureViewPanel.ItalicFont;
            else
                NodeFont = StructureViewPanel.RegularFont;

            // The state is computed from the ungrouped curves before paging, so curves on hidden
            // pages still count and groups do not.
            State = TreeView.CollectVisibilityStatistics(children);

            // With no child update, only the expansion states are reset and the child nodes are
            // left as they are.
            if (updateChildren == UpdateChildren.No)
            {
                ResetExpansionStates();
                return true;
            }

            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                // An always-invisible folder shows no child nodes at all.
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }

            var childrenToDisplay = children;
            var childList = children as ChildEvaluationList;
            var expansionNode = default(ExpansionNode);
            if (childList != null)
            {
                childrenToDisplay = childList.GetExpandedChildren(ExpansionStates);
                // An expansion node is requested only when paging hid some children; for example,
                // 1500 curves at level 0 show 1000 and get a MoreCurves node.
                if (children.Count > 0 && children.Count > childrenToDisplay.Count)
                    expansionNode = childList.GetExpansionNode<ICurveFolder>(TreeView, ExpansionStates);
            }

            if (IncubatorOptions.CurveGroups)
            {
                var groups = this.Evaluation.Sources.SelectMany(container => container.GetChildren<ISketchCurveGroup>()).ToList();
                if (groups.Any())
                {
                    // Groups are prepended after paging, so they are always shown and never count
                    // towards the page size.
                    childrenToDisplay = groups.Concat(childrenToDisplay).ToList();
                }
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, childrenToDisplay, expansionNode == null ? EmptyCollection<ExpansionNode>.Default : CollectionHelper.Create(expansionNode), updateChildren == UpdateChildren.Yes);
            return true;
        }

        public override int GetImage(out int overlayImage)
        {
            overlayImage = StructureViewImages.NoOverlay;

            int index;
            var state = State;

            // NoByLayer and NoAndNoByLayer share the dimmed-by-layer folder image; any state other
            // than No and Mixed uses the plain folder.
            if (IsExpanded)
            {
                if (state == CheckState.No)
                    index = StructureViewImages.FolderOpenDimmed;
                else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                    index = StructureViewImages.FolderOpenDimmedByLayer;
                else if (state == CheckState.Mixed)
                    index = StructureViewImages.FolderOpenMixed;
                else
                    index = StructureViewImages.FolderOpen;
            }
            else
            {
                if (state == CheckState.No)
                    index = StructureViewImages.FolderClosedDimmed;
                else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                    index = StructureViewImages.FolderClosedDimmedByLayer;
                else if (state == CheckState.Mixed)
                    index = StructureViewImages.FolderClosedMixed;
                else
                    index = StructureViewImages.FolderClosed;
            }

            return index;
        }
        public override bool HasProperties
        {
            get { return false; }
        }
    }
}

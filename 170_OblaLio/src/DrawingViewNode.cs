/*
 * Represents a drawing view as a node in the structure tree. UpdateCore sets the node's label,
 * tooltip and visibility check state from the view, and GetImage picks its icon using the same
 * visibility logic plus a lock overlay. MenuOpening fills the node's context menu. The only
 * possible child is the view's source occurrence, built by GetStructureViewChildren for both
 * GetChildren and UpdateCore, and only when view-specific design nodes are shown and the active
 * window shows the view's sheet.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    class DrawingViewNode : EvaluationNode<IDrawingView>
    {
        public DrawingViewNode(StructureTreeView treeView, IDrawingView obj)
            : base(treeView, obj)
        {
        }

        /// <summary>
        /// Nodes of this class never expand on their own when children are added.
        /// </summary>
        public override bool ShouldAutoExpandWhenChildrenAreAdded
        {
            get { return false; }
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return GetStructureViewChildren(Evaluation, this.ShowViewSpecificDesignNodes);
        }

        /// <summary>
        /// Reports possible children only when the node is attached to a tree whose
        /// ShowViewSpecificDesignNodes is on; a node with no TreeView reports none.
        /// </summary>
        public override bool CanHaveChildren
        {
            get
            {
                var tree = this.TreeView;
                if (tree == null)
                    return false;
                return tree.ShowViewSpecificDesignNodes;
            }
        }

        /// <summary>
        /// DeleteNode is always inserted first. The rename, exploded-view and publish-section items
        /// depend on the active window's selection or on options, and index moves on by one for
        /// each slot. The car grid helpers take no index, so they decide their own placement.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index++, "DeleteNode");
            if (DrawingViewHelper.TryGetSingleDrawingViewSelection(InteractionWindow.ActiveWindow, out _))
                e.InsertMenuItem(index++, "RenameDrawingView");
            if (IncubatorOptions.ShowConvertToExplodedView)
                e.InsertMenuItem(index++, "AddExplodedView");
            DrawingViewHelper.TryAddPublishSectionMenuItem(InteractionWindow.ActiveWindow, e, index++);
            CarGridHelper.TryAddShowCarGridMenuItem(InteractionWindow.ActiveWindow, e);
            CarGridHelper.TryAddShowBendDimensionsItem(InteractionWindow.ActiveWindow, e);
            CarGridHelper.TryAddToggleViewLockedItem(InteractionWindow.ActiveWindow, e);
            CarGridHelper.TryAddToggleViewShowLabelItem(InteractionWindow.ActiveWindow, e);
            CarGridHelper.TryAddToggleViewShowArrowItem(InteractionWindow.ActiveWindow, e);

            // Set after all insertions, so the menu goes ahead whatever items were added.
            e.Cancel = false;
        }

        /// <summary>
        /// Returns a one-element collection holding the view itself, or the shared empty collection
        /// when the node has no view.
        /// </summary>
        public override ICollection<IEvaluation> GetEvaluationsForVisibility()
        {
            var drawingView = this.Evaluation;

            return drawingView == null ? EmptyCollection<IEvaluation>.Default : CollectionHelper.Create<IEvaluation>(new IEvaluation[] { drawingView });
        }

        /// <summary>
        /// Returns null only for a null view; every other failed check yields an empty collection.
        /// Example: with design nodes shown, the active window on sheet A and the view's Parent
        /// being sheet B, the result is empty; with Parent A and a non-null SourceOccurrence, the
        /// result holds just that occurrence.
        /// </summary>
        internal static ICollection<IEvaluation> GetStructureViewChildren(IDrawingView view, bool showViewSpecificDesignNodes)
        {
            if (view == null)
                return null;
            if (!showViewSpecificDesignNodes)
                return EmptyCollection<IEvaluation>.Default;
            var sheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
            if (sheet == null || sheet != view.Parent)
                return EmptyCollection<IEvaluation>.Default;
            var partOcc = view.SourceOccurrence;
            if (partOcc == null)
                return EmptyCollection<IEvaluation>.Default;

            return CollectionHelper.Collection<IEvaluation>((IEvaluation)partOcc);
        }

        /// <summary>
        /// base.UpdateCore runs first in every case; a null view then returns false without
        /// touching any display values.
        /// </summary>
        protected override bool UpdateCore(UpdateChildren updateChildren, IDrawingView evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            var drawingView = evaluation;
            if (drawingView == null)
                return false;

            Text = DrawingViewNameHelper.GetDrawingViewNameForStructureView(drawingView);
            var rootPartMaster = drawingView.RootPartMaster;
            var rootPart = drawingView.RootPart;
            // The tooltip names the root part master, or uses the not-loaded component name when
            // there is no master.
            if (rootPartMaster != null)
                ToolTipText = string.Format(Properties.Resources.ViewModelPrefix, Part.GetPartName(rootPartMaster));
            else
                ToolTipText = string.Format(Properties.Resources.ViewModelPrefix, Component.NotLoadedComponentName);

            CheckBoxes = true;
            // An explicit visibility override wins and gives Yes or No. Without one, visibility is
            // resolved against the active window's VisualOverrides and marked ByLayer. With
            // neither an override nor an active window, State keeps its previous value.
            var visibilityOverride = AppearanceHelper.GetVisibleOverride(drawingView, null);
            if (visibilityOverride != null)
            {
                State = ((bool)visibilityOverride) ? CheckState.Yes : CheckState.No;
            }
            else if (InteractionWindow.ActiveWindow != null)
            {
                State = AppearanceHelper.IsVisible(drawingView, InteractionWindow.ActiveWindow.VisualOverrides) ? CheckState.YesByLayer : CheckState.NoByLayer;
            }

            // Children are refreshed unless the request is No; only UpdateChildren.Yes passes true
            // as UpdateNodes' last argument, so any other non-No value refreshes with false.
            if (updateChildren != UpdateChildren.No)
            {
                ICollection<IEvaluation> newViewChildren = GetStructureViewChildren(drawingView, this.ShowViewSpecificDesignNodes);
                EvaluationNodeBase.UpdateNodes(this.TreeView, this, nativeContext, this.Nodes, newViewChildren, updateChildren == UpdateChildren.Yes);
            }

            return true;
        }

        /// <summary>
        /// Returns -1 for a null or deleted view, and also when there is no override and no active
        /// window. The lock overlay is set whichever image is chosen, and the two dimmed images
        /// tell a view hidden by override apart from one hidden by layer.
        /// </summary>
        public override int GetImage(out int overlayIndex)
        {
            int value = -1;
            overlayIndex = -1;
            var drawingView = this.Evaluation;
            if (drawingView != null && !drawingView.IsDeleted)
            {
                if (drawingView.Locked)
                    overlayIndex = StructureViewImages.LockOverlay;

                var visibilityOverride = AppearanceHelper.GetVisibleOverride(drawingView, null);
                if (visibilityOverride != null)
                {
                    value = ((bool)visibilityOverride) ? StructureViewImages.DrawingView : StructureViewImages.DrawingViewDimmed;
                }
                else if (InteractionWindow.ActiveWindow != null)
                {
                    value = AppearanceHelper.IsVisible(drawingView, InteractionWindow.ActiveWindow.VisualOverrides) ? StructureViewImages.DrawingView : StructureViewImages.DrawingViewDimmedByLayer;
                }
            }
            return value;
        }
    }
}

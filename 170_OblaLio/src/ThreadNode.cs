/*
 * Shows a nominal thread as a body node with an extra CheckGeometry menu item. Its icon tells hole
 * threads from shaft threads, and an unsatisfied thread shows as failed before visibility is
 * looked at. A clip overlay is added while the active window has cut planes that the threaded body
 * does not skip.
 */
namespace OblaLio
{
    #region using directives
    using OblaLio.UserInterface;
    using OblaLio.UICommands;
    #endregion

    class ThreadNode : BaseBodyNode<INominalThread>
    {
        public ThreadNode(StructureTreeView treeView, INominalThread obj)
            : base(treeView, obj)
        {
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.InsertMenuItem(index++, "CheckGeometry");
            e.Cancel = (index == 0);
        }

        public override int GetImage(out int overlayIndex)
        {
            var image = StructureViewImages.NoImage;
            overlayIndex = StructureViewImages.NoOverlay;

            var thread = Evaluation;
            if (thread != null && !thread.IsDeleted)
            {
                // Failure takes priority: an unsatisfied thread shows the failed icon even when
                // hidden.
                if (thread.IsInner)
                    if (!thread.IsSatisfied)
                        image = StructureViewImages.ThreadSimplifiedHoleFailed;
                    else if (State == CheckState.No)
                        image = StructureViewImages.ThreadSimplifiedHoleDimmed;
                    else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        image = StructureViewImages.ThreadSimplifiedHoleDimmedByLayer;
                    else
                        image = StructureViewImages.ThreadSimplifiedHole;
                else
                    if (!thread.IsSatisfied)
                        image = StructureViewImages.ThreadSimplifiedShaftFailed;
                    else if (State == CheckState.No)
                        image = StructureViewImages.ThreadSimplifiedShaftDimmed;
                    else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                        image = StructureViewImages.ThreadSimplifiedShaftDimmedByLayer;
                    else
                        image = StructureViewImages.ThreadSimplifiedShaft;
                // Only the plain No state gets the dimmed clip overlay; layer-hidden states get
                // the normal one.
                if (InteractionWindow.ActiveWindow != null && !InteractionWindow.ActiveWindow.IsCutPlanesListEmpty(false)
                    && !AppearanceHelper.GetSkipClip(thread.ThreadedBody))
                    overlayIndex = State == CheckState.No ? StructureViewImages.ClippedDimmedOverlay : StructureViewImages.ClippedOverlay;
            }
            // Runs also for a null or deleted thread, unlike in SpotWeldNode.
            AddSuppressOverlay(ref overlayIndex);
            return image;
        }
    }
}

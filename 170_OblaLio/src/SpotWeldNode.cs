/*
 * Shows a spot weld as a leaf node with a fixed translated name, whose state follows the weld's
 * visibility or layer visibility. The icon is dimmed by that state. A visible weld shows as failed
 * when its master's geometry is null, invalid or generated no mates.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.UserInterface;

    class SpotWeldNode : EvaluationNode<ISpotWeld>
    {
        public SpotWeldNode(StructureTreeView treeView, ISpotWeld obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
        }
        public override bool CanHaveChildren
        {
            get { return false; }
        }
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // DeleteNode is the only item, and the menu is never cancelled.
            e.InsertMenuItem(index, "DeleteNode");
            e.Cancel = false;
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, ISpotWeld evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            var spotWeld = evaluation;
            // base.UpdateCore runs before this null check; a null weld reports failure with its
            // text unchanged.
            if (spotWeld == null)
                return false;
            Text = StructureViewPanel.TranslatedSpotWeldNodeName;
            State = TreeView.GetVisibilityOrLayerVisibility(spotWeld);
            return true;
        }
        public override int GetImage(out int overlayIndex)
        {
            int index = StructureViewImages.NoImage;
            overlayIndex = StructureViewImages.NoOverlay;

            var spotWeld = Evaluation;
            if (spotWeld != null && !spotWeld.IsDeleted)
            {
                if (State == CheckState.No)
                    index = StructureViewImages.SpotWeldDimmed;
                else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                    index = StructureViewImages.SpotWeldDimmedByLayer;
                else
                {
                    // The geometry is read from the weld's master through Occurrence.GetMaster,
                    // not from the weld itself.
                    var geometry = Occurrence.GetMaster<ISpotWeld>(spotWeld).Geometry;
                    if (geometry == null || !geometry.IsValid || geometry.TotalMatesGenerated == 0)
                        index = StructureViewImages.SpotWeldFailed;
                    else
                        index = StructureViewImages.SpotWeld;
                }
                // The suppress overlay is added only for a weld that is present and not deleted.
                AddSuppressOverlay(ref overlayIndex);
            }
            return index;
        }
    }
}

/*
 * Shows a datum line as a leaf node whose text and tooltip come from its caption and whose
 * checkbox state follows its visibility or layer visibility. GetImage picks an axis icon dimmed by
 * that state and adds a pin overlay when the line is pinned.
 */
namespace OblaLio
{
    #region using directives
    using System.Collections.Generic;
    using System.ComponentModel;
    using OblaLio.Collections;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    #endregion

    class DatumLineNode : EvaluationNode<IDatumLine>
    {
        public DatumLineNode(StructureTreeView treeView, IDatumLine obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // The only child evaluation is the datum line itself.
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
        }
        public override bool CanHaveChildren
        {
            get { return false; }
        }
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.InsertMenuItem(index++, "PlaceInComponent");
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
                e.InsertMenuItem(index, "CreateSeparateComponents");
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IDatumLine evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            var datumLine = evaluation;
            // Unlike BlockNode, the caption is used here without a null check.
            var caption = CaptionHelper.GetCaption(datumLine);
            Text = caption.Name;
            ToolTipText = caption.Description;
            State = TreeView.GetVisibilityOrLayerVisibility(datumLine);

            return true;
        }

        private bool IsPinned(IDatumLine datumLine)
        {
            return datumLine.Pinned;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = StructureViewImages.NoOverlay;

            int index;
            var datumLine = Evaluation;
            // A pinned line gets the pin overlay whatever its visibility state.
            if (IsPinned(datumLine))
                overlayIndex = StructureViewImages.PinOverlay;
            // NoByLayer and NoAndNoByLayer share the dimmed-by-layer axis; any other state,
            // including Mixed, shows the plain axis.
            if (State == CheckState.No)
                index = StructureViewImages.AxisDimmed;
            else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                index = StructureViewImages.AxisDimmedByLayer;
            else
                index = StructureViewImages.Axis;
            return index;
        }
    }
}

/*
 * Shows an IAnalysisMeshFaceControl in the structure tree as a leaf node. Its children collection
 * holds only its own evaluation, its context menu offers only the delete and rename items, and
 * each update takes the label from the caption, with a fixed fallback text when there is no
 * caption.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    class AnalysisMeshFaceControlNode : EvaluationNode<IAnalysisMeshFaceControl>
    {
        public AnalysisMeshFaceControlNode(StructureTreeView treeView, IAnalysisMeshFaceControl obj) : base(treeView, obj)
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
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // The menu is cancelled only when index is still zero after the helper has advanced
            // it, so an empty menu is not opened.
            e.Cancel = index == 0;
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IAnalysisMeshFaceControl evaluation,
                                       IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            ICaption caption = CaptionHelper.GetCaption(evaluation);
            Text = caption != null ? caption.Name : "Mesh Face Control";
            // The check state is a constant here rather than being read from visibility or layer.
            State = CheckState.YesByLayer;
            return true;
        }
        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            return StructureViewImages.TemporaryPlaceholder;
        }
    }
}

/*
 * Shows a mesh face style control as a leaf node in the structure tree, labelled by its caption
 * and offering delete and rename. UpdateCore refreshes the label and marks the node as visible by
 * layer, and GetImage returns a fixed placeholder image.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio {
    [NodeHelperType(typeof(IAnalysisMeshFaceStyleControl))]
    [TargetInfo(typeof(object))]
    class AnalysisMeshFaceStyleControlNode : EvaluationNode<IAnalysisMeshFaceStyleControl> {
        public AnalysisMeshFaceStyleControlNode(StructureTreeView treeView, IAnalysisMeshFaceStyleControl obj)
            : base(treeView, obj) {
        }

        public override ICollection<IEvaluation> GetChildren() {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index) {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // The helper advances index for each item it adds, so the menu is cancelled only when
            // index is still zero afterwards.
            e.Cancel = (index == 0);
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IAnalysisMeshFaceStyleControl evaluation, IInteractionContext nativeContext) {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            ICaption caption = CaptionHelper.GetCaption(evaluation);
            this.Text = caption != null ? caption.Name : "Mesh Face Style Control";
            // The state is set to YesByLayer on every update, whatever the control's own
            // visibility.
            this.State = CheckState.YesByLayer;
            return true;
        }
        public override int GetImage(out int overlayIndex) {
            overlayIndex = -1;
            return StructureViewImages.TemporaryPlaceholder;
        }
    }
}

/*
 * Displays a mesh match control as a childless structure-tree node labelled from its caption, with
 * a fixed fallback name. The check state is fixed at by-layer visible and the image is a
 * placeholder with no overlay. The menu offers only the shared delete and rename entries and is
 * cancelled when those add nothing.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
    internal class AnalysisMeshMatchControlNode : EvaluationNode<IAnalysisMeshMatchControl>
    {
        public AnalysisMeshMatchControlNode(StructureTreeView treeView, IAnalysisMeshMatchControl obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // Wraps just this node's evaluation; no sub-objects are listed because CanHaveChildren
            // is false.
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren
        {
            get
            {
                return false;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IAnalysisMeshMatchControl evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            ICaption caption = CaptionHelper.GetCaption(evaluation);
            Text = caption != null ? caption.Name : "Mesh Match Control";
            // Set unconditionally; the control's own visibility is not consulted.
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

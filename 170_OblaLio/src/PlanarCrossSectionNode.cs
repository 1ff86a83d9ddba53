/*
 * Leaf structure-tree node for a cross section. It lists the section itself as its only
 * evaluation. Its context menu offers delete and, when a single section is selected, rename.
 * UpdateCore refreshes its text and check state. Its icon depends on the section's deleted flag
 * and appearance rather than on State.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Drawing;

namespace OblaLio
{
    class PlanarCrossSectionNode : EvaluationNode<ICrossSection>
    {
        public PlanarCrossSectionNode(StructureTreeView treeView, ICrossSection obj)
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
            // The post-increment puts RenameSection right after DeleteNode. Rename is offered only
            // when TryGetSingleSectionSelection succeeds for the active window.
            e.InsertMenuItem(index++, "DeleteNode");
            ICrossSection cs;
            if (DrawingViewHelper.TryGetSingleSectionSelection(UserInterface.InteractionWindow.ActiveWindow, out cs))
                e.InsertMenuItem(index, "RenameSection");
            e.Cancel = false;
        }


        protected override bool UpdateCore(UpdateChildren updateChildren, ICrossSection evaluation,
            IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            ICrossSection cs = evaluation;
            string name = cs.Name;
            // A null or empty name gives empty text.
            if (!String.IsNullOrEmpty(name))
                Text = name + "-" + name;
            else
                Text = string.Empty;
            ToolTipText = string.Empty;
            // With no check state of its own, the section is shown as visible by layer.
            CheckState? state = TreeView.GetVisibilityCheckState(cs);
            if (state.HasValue)
                State = state.Value;
            else
                State = CheckState.YesByLayer;
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            int imageIndex = -1;
            overlayIndex = -1;
            ICrossSection cs = Evaluation;
            // A null or deleted section returns -1, meaning no image.
            if (cs != null && !cs.IsDeleted)
            {
                if (AppearanceHelper.IsVisible(cs))
                    imageIndex = StructureViewImages.SectionPlane;
                else
                    imageIndex = StructureViewImages.SectionPlaneDisabled;
            }
            return imageIndex;
        }
    }
}

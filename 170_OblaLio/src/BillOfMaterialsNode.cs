/*
 * Shows a bill of materials as a leaf node in the structure tree, with no children, a fixed icon,
 * and a context menu that opens the bill plus the shared delete and rename entries. Each update
 * takes the node's text and tooltip from the evaluation's caption and resets the font to regular.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class BillOfMaterialsNode : EvaluationNode<IBillOfMaterials>
    {
        #region Constructors

        public BillOfMaterialsNode(StructureTreeView treeView, IBillOfMaterials obj)
            : base(treeView, obj)
        {
        }

        #endregion

        #region Overrides

        public override ICollection<IEvaluation> GetChildren()
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index++, "ShowBillOfMaterials");
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // index was advanced past each inserted item, so the menu is cancelled only when index
            // ends at zero.
            e.Cancel = index == 0;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBillOfMaterials evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            ICaption caption = CaptionHelper.GetCaption(evaluation);
            Text = caption.Name;
            ToolTipText = caption.Description;
            NodeFont = StructureViewPanel.RegularFont;

            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            return StructureViewImages.BillOfMaterials;
        }
        #endregion
    }
}

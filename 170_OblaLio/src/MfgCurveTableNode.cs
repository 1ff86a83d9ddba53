/*
 * Tree node for an IMfgCurveTable evaluation. UpdateCore copies the caption, when there is one,
 * into the label and tooltip, sets the visibility state, and syncs child nodes from the table's
 * IMfgCurveTable children. GetImage maps the state to a dimmed, layer-dimmed or normal icon. The
 * context menu adds the helper's delete and rename items, PlaceInComponent, and
 * CreateSeparateComponents when that command is enabled.
 */
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class MfgCurveTableNode : EvaluationNode<IMfgCurveTable>
    {
        public MfgCurveTableNode(StructureTreeView treeView, IMfgCurveTable obj) : base(treeView, obj) { }

        public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection((IEvaluation) Evaluation);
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
            {
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            }
            // Both insertions advance index, so Cancel is true only when the helper left index at
            // -1.
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IMfgCurveTable evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            IMfgCurveTable curveTable = evaluation;
            ICaption caption = curveTable.GetCaption();
            // A null caption leaves the previous text and tooltip in place.
            if (caption != null)
            {
                Text = caption.Name;
                ToolTipText = caption.Description;
            }
            State = TreeView.GetVisibilityOrLayerVisibility(curveTable);
            // The table's children are wrapped by CollectionConverter as IEvaluation for
            // UpdateNodes. The last argument is true only for UpdateChildren.Yes.
            UpdateNodes(TreeView, this, nativeContext, Nodes, new CollectionConverter<IMfgCurveTable, IEvaluation>(curveTable.GetChildren<IMfgCurveTable>()), updateChildren == UpdateChildren.Yes);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;

            // Mixed and any state not listed fall through to the normal icon.
            switch (State)
            {
                    case CheckState.No:
                        return StructureViewImages.MfgCurveTableIconDimmed;
                    case CheckState.NoByLayer:
                    case CheckState.NoAndNoByLayer:
                        return StructureViewImages.MfgCurveTableIconDimmedByLayer;
            }
            return StructureViewImages.MfgCurveTableIcon;
        }
    }
}

/*
 * Shows a coordinate system as a tree node, with its caption as text and tooltip, its visibility
 * or layer visibility as check state, and its nested coordinate systems as child nodes. The
 * context menu offers delete, rename and place in component, plus create separate components only
 * while that command is enabled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    class CoordinateSystemNode : EvaluationNode<ICoordinateSystem>
    {
        public CoordinateSystemNode(StructureTreeView treeView, ICoordinateSystem obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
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
            e.InsertMenuItem(index++, "PlaceInComponent");
            // The command is checked before inserting it, so a disabled command does not appear in
            // the menu.
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, ICoordinateSystem evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            ICoordinateSystem coordinateSystem = evaluation;
            ICaption caption = CaptionHelper.GetCaption(coordinateSystem);
            // Without a caption, Text and ToolTipText keep their previous values.
            if (caption != null)
            {
                Text = caption.Name;
                ToolTipText = caption.Description;
            }

            State = TreeView.GetVisibilityOrLayerVisibility(coordinateSystem);

            // Only child coordinate systems become nodes, and they are populated only for
            // UpdateChildren.Yes, even though CanHaveChildren reports false.
            UpdateNodes(treeView, this, nativeContext, Nodes, CompoundCollection<IEvaluation>.Create(
                new CollectionConverter<ICoordinateSystem, IEvaluation>(coordinateSystem.GetChildren<ICoordinateSystem>())), (updateChildren == UpdateChildren.Yes));
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            int imageIndex;
            // No gives the dimmed icon, NoByLayer and NoAndNoByLayer give the layer-dimmed one,
            // and every other state gives the normal icon; the suppress overlay is then added.
            switch (State)
            {
                case CheckState.No:
                    imageIndex = StructureViewImages.CoordinateSystemDimmed;
                    break;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    imageIndex = StructureViewImages.CoordinateSystemDimmedByLayer;
                    break;
                default:
                    imageIndex = StructureViewImages.CoordinateSystem;
                    break;
            }
            AddSuppressOverlay(ref overlayIndex);
            return imageIndex;
        }
    }
}

/*
 * Presents a sketch curve as a leaf node of the structure tree. UpdateCore sets its text, tooltip
 * and check state. GetImage picks a dimmed, layer-dimmed or normal curve icon from that state and
 * then applies AddSuppressOverlay. The context menu offers only the shared delete and rename
 * items.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Structure;
using OblaLio.Sketch;

namespace OblaLio.Structure.Nodes
{
    class SketchCurveNode : EvaluationNode<ISketchCurve>
    {

        public SketchCurveNode(StructureTreeView treeView, ISketchCurve obj)
            : base(treeView, obj)
        { }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection((IEvaluation)Evaluation);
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

            e.Cancel = index == 0;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, ISketchCurve evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            ISketchCurve sketchCurve = evaluation;
            ICaption caption = CaptionHelper.GetCaption(sketchCurve);
            if (caption == null)
            {
                // For an uncaptioned curve the update returns early when
                // LegacyBehavior.IsCurrent(1.21) is false, leaving Text and State unchanged;
                // otherwise the name from TryGetName is used when one is found.
                if (!LegacyBehavior.IsCurrent(1.21))
                    return true;
                string name;
                if (CaptionHelper.TryGetName(sketchCurve, out name))
                    this.Text = name;
            }
            else
            {
                this.Text = caption.Name;
                this.ToolTipText = caption.Description;
            }

            // Both captioned curves and uncaptioned ones that pass the legacy check reach this
            // point, so only those get a refreshed check state.
            this.State = this.TreeView.GetVisibilityOrLayerVisibility(sketchCurve);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            int imageIndex;

            var state = State;
            if (state == CheckState.No)
                imageIndex = StructureViewImages.CurveDimmed;
            else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                imageIndex = StructureViewImages.CurveDimmedByLayer;
            else
                imageIndex = StructureViewImages.Curve;

            // The overlay starts at -1 before AddSuppressOverlay may replace it.
            AddSuppressOverlay(ref overlayIndex);
            return imageIndex;
        }
    }
}

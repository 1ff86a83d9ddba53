/*
 * Shows a sketch curve group as a single tree node. Its visibility state, image and visibility
 * toggle all come from the group's sketch curves, while the curves themselves are not listed as
 * child nodes.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Sketch;

#endregion Using directives

namespace OblaLio
{
    /// <summary>
    /// This class represents a folder containing curves.
    /// </summary>
    internal class SketchCurveGroupNode : EvaluationNode<ISketchCurveGroup>
    {
        #region Constructors

        /// <summary/>
        public SketchCurveGroupNode(StructureTreeView treeView, ISketchCurveGroup obj)
            : base(treeView, obj)
        {
        }

        /// <summary/>
        public override ICollection<IEvaluation> GetChildren()
        {
            // Hands the group's own evaluation to CollectionHelper.Collection rather than listing
            // its curves.
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
        }

        /// <summary/>
        public override bool CanHaveChildren
        {
            get
            {
                // Always false, so the curves never appear under this node even though they drive
                // its state.
                return false;
            }
        }
        #endregion

        #region Events Processing

        /// <summary/>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

            // The menu is cancelled when the running index is still zero after the delete and
            // rename items.
            e.Cancel = index == 0;
        }
        #endregion

        #region protected override bool UpdateCore(bool updateChildren, BaseObject evaluation)

        /// <summary/>
        protected override bool UpdateCore(UpdateChildren updateChildren, ISketchCurveGroup evaluation,
            IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            Text = evaluation.Name;
            // The check state is aggregated from the curves, and GetImage switches on it.
            State = TreeView.CollectVisibilityStatistics(evaluation.SketchCurves);
            return true;
        }
        #endregion

        /// <summary/>
        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            int image;
        
            // Mixed and the yes states fall through to the plain folder icon; only No and the
            // by-layer states are dimmed.
            switch (State)
            {
                case CheckState.No:
                    image = StructureViewImages.CurveFolderDimmed;
                    break;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    image = StructureViewImages.CurveFolderDimmedByLayer;
                    break;
                default:
                    image = StructureViewImages.CurveFolder;
                    break;                
                
            }

            AddSuppressOverlay(ref overlayIndex);
            return image;
        }

        /// <summary>
        /// Gets the children to be toggled as visible.
        /// </summary>
        public override ICollection<IEvaluation> GetEvaluationsForVisibility()
        {
            // Toggling visibility acts on every sketch curve of the group, copied into a new list.
            return new List<IEvaluation>(Evaluation.SketchCurves.Cast<IEvaluation>());
        }
    }
}

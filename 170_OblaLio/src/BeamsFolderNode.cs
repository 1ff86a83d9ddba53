/*
 * Shows a part's beams folder as an expandable node whose children are the part's beams, capped at
 * 50 until the user expands further through a "more beams" node. UpdateCore sets the check state
 * from the visibility of each beam, or of the sketch curve standing for it. It then builds a
 * BeamChildList to decide whether the cap applies and which expansion node to add. The folder icon
 * reflects both whether the node is expanded and that state.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    class BeamsFolderNode : PartiallyExpandableEvaluationNode<IBeamsFolder>
    {
        public BeamsFolderNode(StructureTreeView treeView, IBeamsFolder obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return Evaluation.GetBeams();
        }

        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            return false;
        }

        /// <summary>
        /// Callers pass only beams, since the cast throws InvalidCastException for anything else. A
        /// beam that has a sketch curve is replaced by the curve.
        /// </summary>
        private static IEvaluation GetBeamOrBeamCurve(IEvaluation beam)
        {
            ISketchCurve curve;
            CurveFolder.TryGetSketchCurveFromBeam((IBeam)beam, out curve);
            return curve ?? beam;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBeamsFolder evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            IPart part = evaluation.Parent;

            Text = Properties.Resources.Beams;

            ICollection<IEvaluation> children = new BeamChildList(part.GetChildren<IBeam>().Convert<IEvaluation>());
            // Visibility is collected over curves where they exist, so a beam shown through its
            // sketch curve counts with that curve's visibility.
            State = TreeView.CollectVisibilityStatistics(children.ConvertAll(GetBeamOrBeamCurve));            

            // When no child update is requested, expansion states are reset and the existing child
            // nodes are left untouched.
            if (updateChildren == UpdateChildren.None)
            {
                ResetExpansionStates();
                return true;
            }
            
            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                // A folder that is always invisible is shown as hidden and is given an empty child
                // list.
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, (updateChildren == UpdateChildren.Yes));
                return true;
            }

            ICollection<IEvaluation> curvesToPopulate = children;

            ChildEvaluationList childList = children as ChildEvaluationList;
            ExpansionNode expansionNode = null;

            if (childList != null)
            {
                ICollection<IEvaluation> expandedChildren = childList.GetExpandedChildren(ExpansionStates);

                // The expanded list is shorter than all beams only when there are more than 50
                // beams at the first page; then the first 50 are shown plus the expansion node.
                // For example, 120 beams at index 0 show beams 1 to 50 and one "more beams" node.
                if (children.Count > 0 && children.Count > expandedChildren.Count)
                {
                    curvesToPopulate = (childList as BeamChildList).GetMaxChildren(ExpansionStates);
                    expansionNode = childList.GetExpansionNode<IBeamsFolder>(TreeView, ExpansionStates);
                }
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, curvesToPopulate, expansionNode == null ? EmptyCollection<ExpansionNode>.Default :
                CollectionHelper.Create(expansionNode), (updateChildren == UpdateChildren.Yes));
            return true;

        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            CheckState state = State;

            if (IsExpanded)
            {
                if (state == CheckState.No)
                {
                    return StructureViewImages.FolderOpenDimmed;
                }
                if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                {
                    return StructureViewImages.FolderOpenDimmedByLayer;
                }
                return StructureViewImages.FolderOpen;
            }
            if (state == CheckState.No)
            {
                return StructureViewImages.FolderClosedDimmed;
            }
            if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
            {
                return StructureViewImages.FolderClosedDimmedByLayer;
            }
            return StructureViewImages.FolderClosed;
        }

        public override bool HasProperties
        {
            get { return false; }
        }
    }
}

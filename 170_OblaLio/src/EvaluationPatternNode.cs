/*
 * Shows a pattern node whose children are the pattern's evaluations. For the visibility state,
 * ReplaceBeams swaps each beam that has a segment for that segment. The child nodes, however, are
 * built from the evaluations without that swap and without nominal faces. The context menu depends
 * on whether the pattern is lightweight, and the icon depends on that flag and the visibility
 * state.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using OblaLio.Collections;
    using OblaLio.UserInterface;

    class EvaluationPatternNode : EvaluationNode<IEvaluationPattern>
    {
        public EvaluationPatternNode(StructureTreeView treeView, IEvaluationPattern obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return ReplaceBeams(Evaluation.AllEvaluations);
        }
        public override bool CanHaveChildren
        {
            get { return true; }
        }
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // The menu works on e.Target rather than this node's evaluation; a target that is not
            // a pattern gets only the delete and rename items.
            var eval = e.Target as IEvaluationPattern;
            if (eval != null)
            {
                if (eval.IsLightweight)
                {
                    // UpdatePattern appears only when a FillPatternGenerator is stored for the
                    // pattern.
                    if (PatternBaseHelper.GetStoredGenerator<FillPatternGenerator>(eval) != null)
                        e.InsertMenuItem(index++, "UpdatePattern");

                    e.InsertMenuItem(index++, "ToggleCutoutPattern");
                }
                else
                {
                    e.InsertMenuItem(index++, "RemovePattern");
                }
            }

            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // Cancels the menu when nothing moved the index away from zero.
            e.Cancel = (index == 0);
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IEvaluationPattern pattern, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, pattern, nativeContext);
            var caption = CaptionHelper.GetCaption(pattern);
            Text = caption.Name;
            ToolTipText = caption.Description;
            // Visibility is counted on the segments that stand in for beams.
            State = TreeView.CollectVisibilityStatistics(ReplaceBeams(pattern.AllEvaluations));

            var all = new List<IEvaluation>();
            // Nominal faces are kept out of the displayed child nodes, while beams stay as
            // themselves here.
            foreach (var evaluation in pattern.AllEvaluations)
            {
                if (!(evaluation is INominalFace))
                    all.Add(evaluation);
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, all, updateChildren == UpdateChildren.Yes);
            return true;
        }
        public override int GetImage(out int overlay)
        {
            int index = StructureViewImages.NoImage;
            overlay = StructureViewImages.NoOverlay;
            var pattern = Evaluation;
            // Null or deleted patterns keep NoImage.
            if (pattern != null && !pattern.IsDeleted)
            {
                var state = State;
                // Each nested if/else chain is a complete statement, so the outer else belongs to
                // IsLightweight as the indentation shows.
                if (pattern.IsLightweight)
                    if (state == CheckState.No)
                        index = StructureViewImages.LightweightPatternDimmed;
                    else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                        index = StructureViewImages.LightweightPatternDimmedByLayer;
                    else
                        index = StructureViewImages.LightweightPattern;
                else
                    if (state == CheckState.No)
                        index = StructureViewImages.PatternDimmed;
                    else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                        index = StructureViewImages.PatternDimmedByLayer;
                    else
                        index = StructureViewImages.Pattern;
            }
            return index;
        }

        /// <summary>
        /// Returns a new list with the same order and length as the input; a beam for which
        /// TryGetSegmentFromBeam fails is kept unchanged.
        /// </summary>
        ICollection<IEvaluation> ReplaceBeams(ICollection<IEvaluation> evaluations)
        {
            var modified = new List<IEvaluation>();
            foreach (var e in evaluations)
            {
                var beam = e as IBeam;
                if (beam != null)
                {
                    ISegment segment;
                    if (BeamReferenceHelper.TryGetSegmentFromBeam(beam, out segment))
                    {
                        modified.Add(segment);
                    }
                    else
                    {
                        modified.Add(e);
                    }
                }
                else
                {
                    modified.Add(e);
                }
            }
            return modified;
        }
    }
}

/*
 * Shows a block as a leaf node whose text and tooltip come from its caption and whose state is set
 * to Yes, with no checkbox. Its curves are handed to SketchCurveChildList. That list pages the
 * children in steps of MaxCurves, using the level stored for each type in the expansion states,
 * and builds the matching expansion node.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio
{
    #region using directives
    using System;
    using System.ComponentModel;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Properties;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    #endregion

    class BlockNode : EvaluationNode<IBlock>
    {
        public BlockNode(StructureTreeView treeView, IBlock obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // Throws InvalidCastException if the block is not an ISketchCurveContainer.
            return new SketchCurveChildList(new CollectionConverter<ISketchCurve, IEvaluation>(((ISketchCurveContainer)Evaluation).SketchCurves), false);
        }
        public override bool CanHaveChildren
        {
            get { return false; }
        }
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.Cancel = (index == 0);
        }
        public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes)
        {
            Update();
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IBlock evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            var block = evaluation;
            CheckBoxes = false;
            var caption = CaptionHelper.GetCaption(block);
            // Without a caption the old text stays and success is still reported.
            if (caption == null)
                return true;
            Text = caption.Name;
            ToolTipText = caption.Description;
            State = CheckState.Yes;
            return true;
        }
        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = StructureViewImages.NoOverlay;
            return StructureViewImages.Block;
        }
    }

    class SketchCurveChildList : ChildEvaluationList
    {
        /// <summary>
        /// Level n shows up to (n + 1) × MaxCurves children.
        /// </summary>
        public const int MaxCurves = 1000;

        private readonly bool extraLevel;

        public SketchCurveChildList(ICollection<IEvaluation> children, bool extraLevel) : base(children)
        {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
        {
            var i = GetIndex<ISketchCurve>(states);

            var caption = new List<IEvaluation>();
            var curves = new List<IEvaluation>();

            // With extraLevel every page shifts down one: stored level 0 becomes -1 and shows
            // nothing, and level 1 shows the first page.
            if (extraLevel)
                i--;
            if (i < 0)
                return EmptyCollection<IEvaluation>.Default;

            var next = (i + 1) * MaxCurves;
            // The list named caption is the result; captioned items enter it in order and
            // uncaptioned ones wait in curves.
            foreach (var it in this)
            {
                if (CaptionHelper.GetCaption(it) != null)
                    caption.Add(it);
                else
                    curves.Add(it);

                if (caption.Count == next)
                    return caption;
            }
            // Example: of 1500 children with 10 captioned, level 0 returns only those 10.
            if (i == 0 && caption.Count > 0)
                return caption;

            // Otherwise uncaptioned curves are appended in order up to next: at level 1 (next =
            // 2000) the same 1500 all appear, captioned ones first.
            while (caption.Count < next && curves.Count > 0)
            {
                var curve = curves[0];
                curves.RemoveAt(0);
                caption.Add(curve);
            }

            return caption;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states)
        {
            var i = GetIndex<ISketchCurve>(states);

            // Uses the stored, undecremented level, so with extraLevel level 0 is titled Curves
            // and later levels MoreCurves.
            return new ExpansionNode<TParent, ISketchCurve>(treeView, i)
            {
                Text = extraLevel && i == 0 ? Resources.Curves : Resources.MoreCurves,
                ToolTipText = Resources.CurveSubFolderTooltip,
            };
        }
    }
}

/*
 * Shows cross-sections as a folder node whose children are paged through SectionChildList in
 * blocks of MaxCurves. UpdateCore fixes the folder to State Yes with no checkboxes, then handles
 * children in one of three ways: it resets the expansion counters when children are not updated,
 * it updates against an empty collection when the folder is always invisible, or it shows the
 * expanded slice and adds one expansion node when some sections are hidden. Dragging the folder
 * carries every section, and drops onto it are refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SectionFolderNode : PartiallyExpandableEvaluationNode<ISectionFolder>
    {
        public SectionFolderNode(StructureTreeView treeView, ISectionFolder obj) : base(treeView, obj) {}

        public override ICollection<IEvaluation> GetChildren()
        {
            // The list returned here wraps all sections; paging happens only when
            // GetExpandedChildren is called on it.
            return new SectionChildList(new CollectionConverter<ICrossSection, IEvaluation>(Evaluation.Sections), false);
        }

        public override bool CanHaveChildren
        {
            get { return true; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            return false;
        }

        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            // Because GetChildren returns the full list, dragging the folder moves every section,
            // including sections that are not shown.
            return GetChildren();
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, ISectionFolder evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            Text = Resources.Sections;
            // Fetched once and reused both for the count comparison and as the source of the
            // expanded slice.
            ICollection<IEvaluation> children = GetChildren();
            NodeFont = StructureViewPanel.RegularFont;
            CheckBoxes = false;
            // Unlike the notes folder, the state is fixed at Yes and does not depend on the
            // visibility of the sections.
            State = CheckState.Yes;

            switch (updateChildren)
            {
                case UpdateChildren.No:
                    ResetExpansionStates();
                    break;
                default:
                    if (IsAlwaysInvisible)
                    {
                        State = CheckState.No;
                        EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                    }
                    else
                    {
                        ICollection<IEvaluation> expanded = children;
                        // If the children are not a ChildEvaluationList, all of them are shown and
                        // no expansion node is made.
                        ChildEvaluationList orig = children as ChildEvaluationList;
                        ExpansionNode created = null;
                        if (orig != null)
                        {
                            expanded = orig.GetExpandedChildren(ExpansionStates);
                            // The expansion node is created only for a non-empty list that was
                            // actually cut down; for example, 1500 sections at index 0 show 1000,
                            // so one node is added.
                            if (children.Count > 0 && children.Count > expanded.Count)
                                created = orig.GetExpansionNode<ISectionFolder>(TreeView, ExpansionStates);
                        }
                        // The optional expansion node is passed as an empty collection or a
                        // one-item collection.
                        EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext, Nodes, expanded, created == null ? EmptyCollection<ExpansionNode>.Default : CollectionHelper.Create(new ExpansionNode[] { created }), updateChildren == UpdateChildren.Yes);
                    }
                    break;
            }
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            if (!IsExpanded)
                return StructureViewImages.FolderClosed;
            return StructureViewImages.FolderOpen;
        }

        public override bool HasProperties
		{
			get { return false; }
		}
    }

    /// <summary>
    /// Pages cross-sections the same way NoteChildList pages notes: index k allows up to
    /// (k+1)*MaxCurves entries, and captioned sections come first.
    /// </summary>
    internal class SectionChildList : ChildEvaluationList
    {
        public const int MaxCurves = 1000;
        private readonly bool extraLevel;

        public SectionChildList(ICollection<IEvaluation> children, bool extraLevel)
            : base(children)
        {
            this.extraLevel = extraLevel;
        }

        /// <summary>
        /// Example with extraLevel true: stored index 0 becomes -1 and returns nothing. Stored
        /// index 1 becomes 0, which returns only the captioned sections if there are any, and
        /// otherwise the first 1000 uncaptioned ones.
        /// </summary>
        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
        {
            int index = GetIndex<ICrossSection>(states);
            List<IEvaluation> captioned = new List<IEvaluation>();
            List<IEvaluation> newLabels = new List<IEvaluation>();
            if (extraLevel)
                index -= 1;
            if (index < 0)
                return EmptyCollection<IEvaluation>.Default;
            int max = (index + 1)*MaxCurves;
            foreach (ICrossSection curve in this)
            {
                if (CaptionHelper.GetCaption(curve) != null)
                    captioned.Add(curve);
                else
                    newLabels.Add(curve);
                // Returns as soon as captioned sections alone reach the limit, without scanning
                // the rest.
                if (captioned.Count == max)
                    return captioned;
            }
            if (index == 0 && captioned.Count > 0)
                return captioned;
            // The remaining room is filled from the uncaptioned sections in their original order.
            while (captioned.Count < max && newLabels.Count > 0)
            {
                IEvaluation first = newLabels[0];
                newLabels.RemoveAt(0);
                captioned.Add(first);
            }
            return captioned;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states)
        {
            int index = GetIndex<ICrossSection>(states);
            // The label is "Sections" only for an extra level at index 0, and "MoreSections"
            // otherwise; the index is not shifted here.
            return new ExpansionNode<TParent, ICrossSection>(treeView, index)
            {
                Text = (extraLevel && index == 0) ? Resources.Sections : Resources.MoreSections,
                ToolTipText = Resources.CurveSubFolderTooltip
            };
        }
    }
}

/*
 * A structure-tree node for a datum's curve folder that lists the folder's curves as child nodes,
 * revealed in pages of at most 1000. UpdateCore sets the text, font and visibility state. Unless
 * children are skipped or the node is always invisible, it asks the nested Children list which
 * curves to show for the stored expansion states, and it appends an expansion node when some
 * curves are left out. Within a page, curves that have a caption come before curves without one.
 * The folder offers only a delete menu entry, accepts no drops, and drags all of its curves.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Annotations
{
    class DatumCurveFolderNode : PartiallyExpandableEvaluationNode<IDatumCurveFolder>
    {
        public DatumCurveFolderNode(StructureTreeView treeView, IDatumCurveFolder obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // The child set is exactly the folder's curves, presented as evaluations to the base
            // tree code.
            return new CollectionConverter<ISketchCurve, IEvaluation>(Evaluation.Curves);
        }

        public override bool CanHaveChildren
        {
            get { return true; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // Deleting is the only menu entry this folder adds.
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, System.Nullable<System.Drawing.Point> targetPoint)
        {
            // Nothing can be dropped onto the folder.
            return false;
        }
		
		public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
		{
			// Dragging the folder drags every curve under it.
			return GetChildren();
		}

        #region Update
        class Children : ChildEvaluationList
        {
            /// <summary>
            /// When true, the stored index is shifted down by one, so state 0 shows no curves and
            /// the first expansion node is labeled Notes. UpdateCore here always passes false.
            /// </summary>
            readonly bool extraLevel;
            /// <summary>
            /// This is the page size. Each expansion step allows up to this many more entries.
            /// </summary>
            const int maxNotes = 1000;

            public Children(ICollection<ISketchCurve> children, bool extraLevel)
                : base(CollectionHelper.ToArray(children))
            {
                this.extraLevel = extraLevel;
            }

            public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<System.Type, int> states)
            {
                // The paging index for curves comes from the stored expansion states, and 0 means
                // the first page.
                int index = GetIndex<ISketchCurve>(states);
                if (extraLevel)
                    index--;
                if (index < 0)
                    return EmptyCollection<IEvaluation>.Default;
                var notes = new List<IEvaluation>();
                var notDisplayables = new List<IEvaluation>();
                // The page limit grows with the index. For example, index 0 allows 1000 entries
                // and index 2 allows 3000.
                int totalNotes = (index + 1)*maxNotes;
                foreach (ISketchCurve curve in this)
                {
                    // A curve with a caption counts as displayable, and the rest are held back in
                    // case slots remain.
                    if (CaptionHelper.GetCaption(curve) != null)
                        notes.Add(curve);
                    else
                        notDisplayables.Add(curve);
                    // The scan stops once the page is full of captioned curves. For example, at
                    // index 0 the 1000th captioned curve ends the loop, and no uncaptioned curve
                    // is shown.
                    if (notes.Count == totalNotes)
                        return notes;
                }
                // On the first page, captioned curves are shown alone whenever there are any.
                // Uncaptioned curves appear on the first page only if no curve has a caption.
                if (index == 0 && notes.Count > 0)
                    return notes;
                // Leftover slots are filled with uncaptioned curves in their original order. For
                // example, at index 1 with 1200 captioned and 900 uncaptioned curves, the limit is
                // 2000, so 1200 plus 800 are shown and 100 stay hidden.
                while (notes.Count < totalNotes && notDisplayables.Count > 0)
                {
                    IEvaluation eval = notDisplayables[0];
                    notDisplayables.RemoveAt(0);
                    notes.Add(eval);
                }
                return notes;
            }

            public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<System.Type, int> states)
            {
                // The index is used unshifted here, so the expansion node carries the stored state
                // as it is.
                var index = GetIndex<ISketchCurve>(states);
                // With extraLevel set, the first step is labeled as Notes, and every other step
                // uses the 'more notes' text.
                return new ExpansionNode<TParent, ISketchCurve>(treeView, index)
                           {
                               Text =
                                   extraLevel && index == 0
                                       ? Resources.Notes
                                       : Resources.MoreNotes,
                               ToolTipText = Resources.NoteSubFolderTooltip
                           };
            }
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IDatumCurveFolder folder,
                                           IInteractionContext nativeContext)
        {
            // The base update runs first, and then this node's text, font and state overwrite what
            // it set.
            base.UpdateCore(updateChildren, folder, nativeContext);
            Text = Resources.Curves;
            NodeFont = StructureViewPanel.RegularFont;
            var curves = folder.Curves;
            // The check state is computed from all curves, whether or not the child nodes are
            // rebuilt below.
            State = TreeView.CollectVisibilityStatistics(curves);
            // When children are not being updated, paging is reset, and Nodes is left untouched.
            if (updateChildren == UpdateChildren.No)
            {
                ResetExpansionStates();
                return true;
            }
            // An always-invisible folder shows as unchecked and passes an empty child list to
            // UpdateNodes.
            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }
            List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
            ICollection<IEvaluation> list;
            if (curves.Count == 0)
                list = EmptyCollection<IEvaluation>.Default;
            else
            {
                // With extraLevel false, index 0 already shows the first page of curves.
                var children = new Children(curves, false);
                list = children.GetExpandedChildren(ExpansionStates);
                // An expansion node is added only when curves were left out. For example, 1500
                // curves at index 0 show 1000 and add one node.
                if (children.Count > list.Count)
                    expansionNodes.Add(children.GetExpansionNode<IDatumCurveFolder>(TreeView, ExpansionStates));
            }
            UpdateNodes(TreeView, this, nativeContext, Nodes, list, expansionNodes, updateChildren == UpdateChildren.Yes);
            return true;
        }
        #endregion

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            // The icon follows the node's expanded state, and the overlay index is always -1.
            if (!IsExpanded)
                return StructureViewImages.FolderClosed;
            return StructureViewImages.FolderOpen;
        }

        public override bool HasProperties
        {
            // The folder has no properties page of its own.
            get { return false; }
        }
    }
}

/*
 * Builds structure-tree nodes for sheet metal texts and for the folder that holds them, plus the
 * list that decides how many of a folder's texts are shown at once. CreateNode wraps a text's
 * note. When the text occurrence sits in a sheet metal part, it also wraps the matching body
 * occurrence; visibility is then read from that body, and the node shows no children. The folder
 * node's UpdateCore computes a combined state from the texts' bodies or notes, then rebuilds its
 * child nodes from SheetMetalTextChildList. That list releases texts in blocks of 1000, keyed by
 * the folder's expansion state, and an expansion node is added when some are held back. Both node
 * types pick their icon from State.
 */
using System;
using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.Collections;

namespace OblaLio
{
    class SheetMetalTextNode : EvaluationNode<OblaLio.Annotations.INote>
    {
        internal readonly SheetMetalTextType type;
        internal readonly INominalBody body;

        public SheetMetalTextNode(StructureTreeView treeView, OblaLio.Annotations.INote note, INominalBody body, SheetMetalTextType type)
            : base(treeView, note)
        {
            this.body = body;
            this.type = type;
        }

        /// <summary>
        /// A body is found only for an ISheetMetalTextOcc whose immediate instance's parent is a
        /// sheet metal part. Any other text, including one that is not an occurrence, keeps body
        /// null and behaves as a plain note node.
        /// </summary>
        public static EvaluationNodeBase CreateNode(StructureTreeView structureTreeView, ISheetMetalText smt)
        {
            INominalBody body = null;
            ISheetMetalTextOcc smtOcc = smt as ISheetMetalTextOcc;
            if (smtOcc != null)
            {
                IPart part = smtOcc.ImmediateInstance.Parent as IPart;
                if (part != null && part.Type == PartType.SheetMetal)
                {
                    // The occ is owned by a sheet metal part. We need to find the equivalent
                    // occ of the body.
                    body = Occurrence.GetEquivalentOccurrence<INominalBody>(smtOcc, smt.GetFoldedMasterBody());
                }
            }
            return new SheetMetalTextNode(structureTreeView, smt.Note as OblaLio.Annotations.INote, body, smt.Type);
        }

        /// <summary>
        /// A node without a body lists its own note as its single evaluation; a node with a body
        /// has none.
        /// </summary>
        public override ICollection<IEvaluation> GetChildren()
        {
            if (body == null)
                return CollectionHelper.Collection<IEvaluation>(Evaluation);
            return EmptyCollection<IEvaluation>.Default;
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override bool ExplicitVisibility
        {
            get { return body == null; }
        }

        /// <summary>
        /// The helper advances index past each item it inserts. The menu is cancelled only when
        /// index ends at 0, for example when it is called with 0 and no item is added.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            e.Cancel = index == 0;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, OblaLio.Annotations.INote note, OblaLio.UserInterface.IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, note, nativeContext);

            // Text is chosen in this order: a caption supplies both text and tooltip; otherwise a
            // name found by TryGetName; otherwise the label for the cutout or engraving type. The
            // tooltip is set only through the caption, and when nothing applies the text keeps its
            // previous value.
            ICaption caption = CaptionHelper.GetCaption(note);
            if (caption != null)
            {
                Text = caption.Name;
                ToolTipText = caption.Description;
            }
            else
            {
                string s;
                string description;
                if (CaptionHelper.TryGetName(note, out s, out description, true, false))
                    Text = s;
                else if (type == SheetMetalTextType.Cutout)
                    Text = Properties.Resources.SheetMetalTextCutout;
                else if (type == SheetMetalTextType.Engraving)
                    Text = Properties.Resources.SheetMetalTextEngraving;
            }


            // When a body occurrence is present, it decides visibility instead of the note.
            if (body != null)
                State = TreeView.GetVisibilityOrLayerVisibility(body);
            else
                State = TreeView.GetVisibilityOrLayerVisibility(note);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            // No, with its aliases Hidden and Unchecked, gives the dimmed icon, and the two
            // layer-hidden states give the by-layer icon. Every other state, including Mixed and
            // Unknown, gives the normal note icon.
            switch (State)
            {
                case CheckState.No:
                    return OblaLio.UserInterface.StructureViewImages.NoteDimmed;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    return OblaLio.UserInterface.StructureViewImages.NoteDimmedByLayer;
                default:
                    return OblaLio.UserInterface.StructureViewImages.Note;
            }
        }
    }

    class SheetMetalTextFolderNode : PartiallyExpandableEvaluationNode<ISheetMetalTextFolder>
    {
        public SheetMetalTextFolderNode(StructureTreeView treeView, ISheetMetalTextFolder obj)
            : base(treeView, obj)
        {
        }

        /// <summary>
        /// Under a sheet metal part the texts are not listed as children. Under any other parent,
        /// each text contributes its note, in SmtNotes order.
        /// </summary>
        public override ICollection<IEvaluation> GetChildren()
        {
            // this node is only a child for non-part folders
            if (Evaluation.Parent.Type == PartType.SheetMetal)
                return EmptyCollection<IEvaluation>.Default;

            var notes = Evaluation.SmtNotes;
            var children = new List<IEvaluation>(notes.Count);
            foreach (ISheetMetalText smt in notes)
                children.Add(smt.Note);
            return children;
        }

        public override bool CanHaveChildren
        {
            get { return true; }
        }

        public override bool ExplicitVisibility 
        { 
            get 
            {
                return Evaluation.Parent.Type == PartType.BodyOps;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(System.Windows.Forms.TreeNode draggedNode, System.Drawing.Point? targetPoint)
        {
            return false;
        }

        /// <summary>
        /// This returns the same list as GetChildren, so a folder under a sheet metal part drags
        /// nothing.
        /// </summary>
        public override ICollection<IEvaluation> GetEvaluationsForDragDrop()
        {
            return GetChildren();
        }

        /// <summary>
        /// Lazy sequences consumed by CollectVisibilityStatistics: one note per text, or one body
        /// occurrence per text resolved relative to the folder.
        /// </summary>
        IEnumerable<OblaLio.Annotations.INote> WalkNotes(ISheetMetalTextFolder folder)
        {
            foreach (ISheetMetalText note in folder.SmtNotes)
                yield return note.Note as OblaLio.Annotations.INote;
        }

        IEnumerable<INominalBody> WalkBodies(ISheetMetalTextFolder folder)
        {
            foreach (ISheetMetalText note in folder.SmtNotes)
                yield return Occurrence.GetEquivalentOccurrence<INominalBody>(folder, note.GetFoldedMasterBody());
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, ISheetMetalTextFolder folder, OblaLio.UserInterface.IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, folder, nativeContext);

            // Text, font and the combined State are refreshed on every call, before the child
            // handling below may return early.
            Text = Properties.Resources.SheetMetalText;
            NodeFont = OblaLio.UserInterface.StructureViewPanel.RegularFont;
            if (folder.Parent.Type == PartType.SheetMetal)
                State = TreeView.CollectVisibilityStatistics(WalkBodies(folder));
            else
                State = TreeView.CollectVisibilityStatistics(WalkNotes(folder));

            // Without a child update, the expansion states are reset and the existing child nodes
            // are left untouched.
            if (updateChildren == UpdateChildren.No)
            {
                ResetExpansionStates();
                return true;
            }

            // An always-invisible folder shows as hidden whatever the statistics said. All its
            // child nodes are removed by updating against an empty collection.
            if (IsAlwaysInvisible)
            {
                State = CheckState.No;
                UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return true;
            }

            List<ExpansionNode> newExpansionNodes = new List<ExpansionNode>();

            ICollection<IEvaluation> children;
            var notes = folder.SmtNotes;
            if (notes.Count == 0)
                children = EmptyCollection<IEvaluation>.Default;
            else
            {
                // With extraLevel false, expansion index 0 already shows the first block. When
                // fewer texts come back than the folder holds, one expansion node is added for the
                // rest. For example, 3 captioned and 5 uncaptioned texts at index 0 return the 3
                // captioned ones, and 8 > 3 adds the node.
                SheetMetalTextChildList smtList = new SheetMetalTextChildList(notes, false);
                children = smtList.GetExpandedChildren(ExpansionStates);
                if (smtList.Count > children.Count)
                    newExpansionNodes.Add(smtList.GetExpansionNode<ISheetMetalTextFolder>(TreeView, ExpansionStates));
            }

            UpdateNodes(TreeView, this, nativeContext, Nodes, children, newExpansionNodes, updateChildren == UpdateChildren.Yes);
            return true;
        }

        public override int GetImage(out int overlayImage)
        {
            overlayImage = -1;
            int imageIndex;
            // Open and closed variants follow IsExpanded. No, the layer-hidden states and Mixed
            // each get their own icons, and every other state gets the plain folder.
            switch (State)
            {
                case CheckState.No:
                    if (IsExpanded)
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderOpenDimmed;
                    else
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderClosedDimmed;
                    break;
                case CheckState.NoByLayer:
                case CheckState.NoAndNoByLayer:
                    if (IsExpanded)
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderOpenDimmedByLayer;
                    else
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderClosedDimmedByLayer;
                    break;
                case CheckState.Mixed:
                    if (IsExpanded)
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderOpenMixed;
                    else
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderClosedMixed;
                    break;
                default:
                    if (IsExpanded)
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderOpen;
                    else
                        imageIndex = OblaLio.UserInterface.StructureViewImages.FolderClosed;
                    break;
            }
            return imageIndex;
        }

        public override bool HasProperties
        {
            get { return false; }
        }
    }

    class SheetMetalTextChildList : ChildEvaluationList
    {
        /// <summary>
        /// When true, expansion index 0 shows nothing and the first block starts at index 1; the
        /// folder node passes false.
        /// </summary>
        readonly bool extraLevel;
        /// <summary>
        /// Block size: each step of the expansion index allows 1000 more texts.
        /// </summary>
        private const int maxNodes = 1000;

        public SheetMetalTextChildList(ICollection<IEvaluation> children, bool extraLevel)
            : base(children)
        {
            this.extraLevel = extraLevel;
        }

        public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
        {
            // index is the expansion step stored for ISheetMetalText in states. A negative result,
            // or 0 with extraLevel, yields no children.
            int index = GetIndex<OblaLio.SheetMetal.ISheetMetalText>(states);
            if (extraLevel)
                index--;
            if (index < 0)
                return EmptyCollection<IEvaluation>.Default;

            var named = new List<IEvaluation>();
            var unnamed = new List<IEvaluation>();
            // Captioned texts are collected first, and the scan stops as soon as they reach the
            // limit, so the result lists captioned texts before uncaptioned ones. For example,
            // index 1 gives a limit of 2000.
            int limit = (index + 1) * maxNodes;
            foreach (OblaLio.SheetMetal.ISheetMetalText smt in this)
            {
                if (CaptionHelper.GetCaption(smt.Note) != null)
                    named.Add((IEvaluation)smt);
                else
                    unnamed.Add((IEvaluation)smt);

                if (named.Count == limit)
                    return named;
            }

            // At the first step, uncaptioned texts are withheld whenever at least one text has a
            // caption. With no captions at all, the first 1000 uncaptioned texts are shown
            // instead.
            if (index == 0 && named.Count > 0)
            {
                return named;
            }

            // Later steps top up the captioned list with uncaptioned texts in their original
            // order. With 3 captioned and 5 uncaptioned texts at index 1, all 8 are returned.
            while (named.Count < limit && unnamed.Count > 0)
            {
                IEvaluation eval = unnamed[0];
                unnamed.RemoveAt(0);
                named.Add(eval);
            }
            return named;
        }

        public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states)
        {
            int index = GetIndex<OblaLio.SheetMetal.ISheetMetalText>(states);
            // The expansion node carries the current index. Its label is the plain sheet metal
            // text label only for the first step of an extra level; otherwise it is the "more"
            // label.
            return new ExpansionNode<TParent, OblaLio.SheetMetal.ISheetMetalText>(treeView, index)
            {
                Text = extraLevel && index == 0 ? Properties.Resources.SheetMetalText : Properties.Resources.MoreSheetMetalText,
                ToolTipText = Properties.Resources.SheetMetalTextSubFolderTooltip,
            };
        }
    }
}

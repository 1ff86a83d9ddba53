/*
 * Shows the notes of a part as a folder node whose visible children are limited by NoteChildList,
 * in pages of 1000 notes. UpdateCore sets the folder's State from the visibility of all notes.
 * After that it does one of three things: it discards the expansion counters when children are not
 * updated, it updates the child nodes against an empty collection when the folder is always
 * invisible, or it shows the current page and adds an expansion node when some notes are hidden.
 * Dragging the folder carries every note, and drops onto it are refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Structure;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class NoteFolderNode : PartiallyExpandableEvaluationNode<INoteFolder>
	{
		public NoteFolderNode(StructureTreeView treeView, INoteFolder obj)
			: base(treeView, obj) { }

		public override ICollection<IEvaluation> GetChildren()
		{
		    // Exposes the notes as evaluations through a converting view, without copying them
		    // into a new list.
		    return new CollectionConverter<INote, IEvaluation>(Evaluation.Notes);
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
			// Dragging the folder drags every note, including notes that are not currently shown.
			return GetChildren();
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, INoteFolder folder, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, folder, nativeContext);

			Text = Resources.Notes;
			NodeFont = StructureViewPanel.RegularFont;
			ICollection<INote> notes = folder.Notes;
			// The folder's check state is aggregated over all notes, not only over the page that
			// is shown.
			State = TreeView.CollectVisibilityStatistics(notes);
			switch (updateChildren)
			{
				case UpdateChildren.No:
					// A non-updating pass clears the per-type expansion counters and leaves the
					// child nodes as they are.
					ResetExpansionStates();
					return true;
				default:
					if (IsAlwaysInvisible)
					{
						State = CheckState.No;
						// An always-invisible folder is forced to No, and its child nodes are
						// updated against an empty collection.
						EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
					}
					else
					{
						List<ExpansionNode> created = new List<ExpansionNode>();
						ICollection<IEvaluation> expanded;
						if (notes.Count == 0)
						{
							expanded = EmptyCollection<IEvaluation>.Default;
						}
						else
						{
							// extraLevel is false here, so the stored expansion index is used
							// unchanged as the page number.
							NoteChildList noteList = new NoteChildList(notes, false);
							int originalCount = noteList.Count;
							expanded = noteList.GetExpandedChildren(ExpansionStates);
							int expandedCount = expanded.Count;
							// An expansion node is added only when notes are hidden; for example,
							// 2500 notes at index 0 show at most 1000, so the expansion node
							// appears.
							if (originalCount > expandedCount)
								created.Add(noteList.GetExpansionNode<INoteFolder>(TreeView, ExpansionStates));
						}
						EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext, Nodes, expanded, created, updateChildren == UpdateChildren.Yes);
					}
					return true;
			}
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
	/// Limits how many notes are shown: index k from the expansion states allows up to (k+1)*1000
	/// notes, and captioned notes come before uncaptioned ones.
	/// </summary>
	internal class NoteChildList : ChildEvaluationList
	{
		private readonly bool extraLevel;
		private const int maxNotes = 1000;

		public NoteChildList(ICollection<INote> children, bool extraLevel)
			: base(CollectionHelper.ToArray(children))
		{
			this.extraLevel = extraLevel;
		}

		/// <summary>
		/// At index 0, if any note has a caption, only captioned notes are returned and uncaptioned
		/// notes wait for an expansion. Otherwise uncaptioned notes fill the remaining room in
		/// their original order. For example, with 300 captioned and 1500 uncaptioned notes, index
		/// 0 returns 300 notes and index 1 (max 2000) returns all 1800.
		/// </summary>
		public override ICollection<IEvaluation> GetExpandedChildren(IDictionary<Type, int> states)
		{
			int index = GetIndex<INote>(states);
			// With extraLevel the stored index is shifted down by one, so a stored 0 becomes -1
			// and shows nothing.
			if (extraLevel)
				index -= 1;
			if (index < 0)
				return EmptyCollection<IEvaluation>.Default;

			List<IEvaluation> captioned = new List<IEvaluation>();
			List<IEvaluation> newLabels = new List<IEvaluation>();
			int max = (index + 1) * maxNotes;
			foreach (INote note in this)
			{
				if (CaptionHelper.GetCaption(note) != null)
					captioned.Add(note);
				else
					newLabels.Add(note);
				// Stops scanning as soon as the captioned notes alone fill the page, so later
				// notes are never looked at.
				if (captioned.Count == max)
					return captioned;
			}
			if (index == 0 && captioned.Count > 0)
				return captioned;
			while (captioned.Count < max && newLabels.Count > 0)
			{
				IEvaluation first = newLabels[0];
				newLabels.RemoveAt(0);
				captioned.Add(first);
			}
			return captioned;
		}

		/// <summary>
		/// Uses the stored index without the extraLevel shift; the label reads "Notes" only for an
		/// extra level at index 0, and "MoreNotes" otherwise.
		/// </summary>
		public override ExpansionNode GetExpansionNode<TParent>(StructureTreeView treeView, IDictionary<Type, int> states)
		{
			int index = GetIndex<INote>(states);
			return new ExpansionNode<TParent, INote>(treeView, index)
			{
			    Text = (extraLevel && index == 0) ? Properties.Resources.Notes : Properties.Resources.MoreNotes,
			    ToolTipText = Properties.Resources.NoteSubFolderTooltip
			};
		}
	}
}

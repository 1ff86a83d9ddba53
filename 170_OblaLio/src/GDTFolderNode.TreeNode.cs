/*
 * Tree folder grouping the GDT evaluations of an IGDTFolder. Its label is a fixed resource string.
 * Its check state is aggregated from the children's visibility, so it can be Mixed. GetImage
 * combines that state with the expansion state to pick an open or closed folder icon. UpdateCore
 * either resets expansion states or syncs the child nodes, depending on the requested update mode.
 * The folder accepts no drops and reports no properties.
 */
namespace OblaLio
{
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.UICommands;
	using OblaLio.UserInterface;

	internal class GDTFolderNode : PartiallyExpandableEvaluationNode<IGDTFolder>
	{
		public GDTFolderNode(StructureTreeView treeView, IGDTFolder obj) : base(treeView, obj) { }

		public override System.Collections.Generic.ICollection<IEvaluation> GetChildren()
		{
            // Copies the folder's GDT collection into a new list, so callers get a snapshot rather
            // than the live collection.
            return new List<IEvaluation>(Evaluation.GDT);
		}

		public override bool CanHaveChildren
		{
			get { return true; }
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index, "DeleteNode");
		}

		/// <summary>
		/// Nothing can be dropped onto the folder, although its children are offered for dragging
		/// through GetEvaluationsForDragDrop.
		/// </summary>
		public override bool AllowDrop(System.Windows.Forms.TreeNode draggedNode, System.Drawing.Point? targetPoint)
		{
			return false;
		}

		public override System.Collections.Generic.ICollection<IEvaluation> GetEvaluationsForDragDrop()
		{
			return GetChildren();
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IGDTFolder evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			Text = Properties.Resources.GDT;
			NodeFont = StructureViewPanel.RegularFont;
			ICollection<IEvaluation> children = GetChildren();
			// The state is aggregated from the children's visibility; that aggregation is what
			// makes the Mixed state possible, and GetImage handles it.
			State = TreeView.CollectVisibilityStatistics(children);
			// With UpdateChildren.No, the child nodes are left as they are and the expansion
			// states are reset. Otherwise they are synced, with the last argument true only for
			// UpdateChildren.Yes.
			if (updateChildren == UpdateChildren.No)
			{
				ResetExpansionStates();
				return true;
			}
			UpdateNodes(TreeView, this, nativeContext, Nodes, children, EmptyCollection<ExpansionNode>.Default, updateChildren == UpdateChildren.Yes);
			return true;
		}

		public override int GetImage(out int overlayImage)
		{
			overlayImage = -1;
			int image;
			// Expansion picks the open or closed set. Within each set, No gives dimmed, NoByLayer
			// and NoAndNoByLayer give layer-dimmed, Mixed gives mixed, and any other state gives
			// the plain folder.
			if (IsExpanded)
			{
				CheckState state = State;
				if (state == CheckState.No)
				{
					image = StructureViewImages.FolderOpenDimmed;
				}
				else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
				{
					image = StructureViewImages.FolderOpenDimmedByLayer;
				}
				else if (state == CheckState.Mixed)
				{
					image = StructureViewImages.FolderOpenMixed;
				}
				else
				{
					image = StructureViewImages.FolderOpen;
				}
			}
			else
			{
				CheckState state = State;
				if (state == CheckState.No)
				{
					image = StructureViewImages.FolderClosedDimmed;
				}
				else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
				{
					image = StructureViewImages.FolderClosedDimmedByLayer;
				}
				else if (state == CheckState.Mixed)
				{
					image = StructureViewImages.FolderClosedMixed;
				}
				else
				{
					image = StructureViewImages.FolderClosed;
				}
			}
			return image;
		}

        public override bool HasProperties
        {
            get
            {
                return false;
            }
        }
    }
}

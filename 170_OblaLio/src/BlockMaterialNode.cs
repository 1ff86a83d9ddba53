using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using Drawing = System.Drawing;

namespace OblaLio
{
	// Does stuff with block material in the tree
	class BlockMaterialNode : EvaluationNode<IBlockMaterial>
	{
		/// <summary>
		/// The command list of the visibility change in which this node toggled a multi-selection;
		/// the other calls of that same change for the selection are skipped.
		/// </summary>
		private List<ICommand> groupState;

		public BlockMaterialNode(StructureTreeView treeView, IBlockMaterial obj)
			: base(treeView, obj)
		{

		}

		public override ICollection<IEvaluation> GetChildren()
		{
			return CollectionHelper.Collection<IEvaluation>(Evaluation);
		}

		public override bool CanHaveChildren
		{
			get
			{
				// Reports children only when the material holds block volumes, so an empty
				// material shows no expand arrow.
				return Evaluation.GetChildren<IBlockVolume>().Count > 0;
			}
		}

		// for deleting and making the appropriate commands
		public override void MenuOpening(MenuEventArgs e, int index)
		{
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
			e.InsertMenuSeparator(index++);

			e.InsertMenuItem(index++, "Blocking.MergeMaterials");

			// Cancels the menu only when nothing was inserted, which cannot happen here since the
			// merge item is always added.
			e.Cancel = index == 0;
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IBlockMaterial evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);

			IBlockMaterial blockMaterial = evaluation;
			Text = blockMaterial.TreeName; // name of block material as it appears in the tree

			
			//BlockingVisibility.DisplayBlocksByBody is flag to determine how to display the blocks
			//True = block material is shown only when bodies in the material are shown
			//False = block material is always shown
			if (BlockingVisibility.DisplayBlocksByBody)
			{
				if (blockMaterial.IsActive)
				{
					// Resolves the blocking in the same occurrence as this material so visibility
					// is read from the instance shown in the tree.
					IBlocking blocking = Occurrence.GetEquivalentOccurrence<IBlocking>(evaluation, blockMaterial.Parent);

					// The blocking in which the block material in contained is visible?
					CustomTreeNode.CheckState blockingVisibility = TreeView.GetVisibilityOrLayerVisibility(blocking);

					// Are all the bodies or lines in the block material visible?
					CustomTreeNode.CheckState bodyVisibility = CustomTreeNode.CheckState.No;

					// compare states of all the bodies and if they are not equal then don't all the check states
					foreach (INominalBody body in blockMaterial.Bodies)
					{
						var equivBody = Occurrence.GetEquivalentOccurrence<INominalBody>(evaluation, body);
						var bodyState = TreeView.GetVisibilityOrLayerVisibility(equivBody);
						
						if (bodyVisibility != bodyState)
						{
							bodyVisibility = bodyState;
							break;
						}
					}

					// if no part in material or blocking
					if (bodyVisibility == CustomTreeNode.CheckState.No || blockingVisibility == CustomTreeNode.CheckState.No)
					{
						State = CustomTreeNode.CheckState.No;
					}

					// show layer if body is hidden
					else
					{
						State = CustomTreeNode.CheckState.YesByLayer;
					}
				}

				// if the block material is not active the material is not shown
				else
				{
					State = CustomTreeNode.CheckState.No;
				}
			}
			else
			{
				// In this mode the material is checked only when its parent node is checked; a
				// missing parent counts as hidden.
				if (blockMaterial.IsActive && Parent != null && ((CustomTreeNode)Parent).State != CustomTreeNode.CheckState.No)
				{
					bool hasHiddenBlockVolume = false;

					foreach (IBlockVolume blockVolume in blockMaterial.BlockVolumes)
					{
						if (!blockVolume.IsActive)
						{
							hasHiddenBlockVolume = true;
							break;
						}
					}

					// One inactive volume is enough to mark the material as partially shown.
					State = hasHiddenBlockVolume ? CustomTreeNode.CheckState.YesByLayerPartial : CustomTreeNode.CheckState.YesByLayer;
				}
				else
				{
					State = CustomTreeNode.CheckState.No;
				}
			}

			// Children are rebuilt from the blocking's view of which volumes belong to this
			// material, not from the material itself.
			List<IEvaluation> blockVolumes = new List<IEvaluation>(blockMaterial.Parent.GetBlockVolumesInMaterial(blockMaterial).Cast<IEvaluation>());

			EvaluationNodeBase.UpdateNodes(treeView, this, nativeContext, Nodes, blockVolumes, updateChildren == UpdateChildren.Yes);
			return true;
		}

		// Shows the material      
		internal void ShowBlockMaterial(ICollection<IBlockMaterial> evals, bool show)
		{
			// All materials are assumed to share the first one's blocking; an empty collection
			// throws here.
			IBlocking blocking = evals.FirstOrDefault().Parent;

			blocking.SetBlockMaterialsActive(evals, show);

			// The blocking is still shown if any of its volumes remains active after hiding these
			// materials.
			if (!show)
			{
				// check to see if other materials are visble also
				foreach (IBlockVolume blockVolume in blocking.BlockVolumes)
				{
					if (blockVolume.IsActive)
					{
						show = true;
						break;
					}
				}
			}

			AppearanceHelper.SetVisible(blocking, show);

			if (show)
			{
				// AddUnique keeps each blocking once so its clip datums are updated only once.
				ICollection<IBlocking> copiedBlockings = new Collection<IBlocking>();
				foreach (var localBlockMaterial in evals)
				{
					// Only blocks in materials that are being shown need to be added
					if (localBlockMaterial.IsActive)
					{
						IBlocking localBlocking = localBlockMaterial.Parent;

						if (localBlocking != null)
						{
							copiedBlockings.AddUnique(localBlocking);
						}
					}
				}

				BlockingHelper.UpdateClipDatums(copiedBlockings);
			}
		}

		// allows user to show/hide block materials
		public void ChangeBlockMaterialVisibility(ICollection<IBlockMaterial> evals, bool show)
		{
			IBlocking blocking = evals.FirstOrDefault().Parent;

			// Captured before the command runs, because the command changes the update state and
			// would otherwise mark the mesh as out of date.
			bool clearMeshState = blocking.MeshUpdatedState == blocking.UpdateState;
			Session.Current.ExecuteCommand(new ShowBlockMaterialCommand(InteractionWindow.ActiveWindow, evals, show));

			if (clearMeshState)
			{
				// Toggling block material visibility does not modify mesh,
				// so restore the existing mesh state.
				blocking.MeshUpdatedState = blocking.UpdateState;
			}
		}

		//changes check boxes when visiblity changes
		public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes)
		{
			ICollection<IBlockMaterial> evals = new Set<IBlockMaterial>();

			if (treeView.SelectedNodes.Count > 1)
			{
				foreach (EvaluationNodeBase evalNode in treeView.SelectedNodes.Filter<EvaluationNodeBase>())
				{
					var blockMaterialNode = evalNode as BlockMaterialNode;
					
					// A node that already toggled this selection in the same change aborts the
					// whole multi-selection toggle; setting evals to null skips the command below.
					if (blockMaterialNode != null && blockMaterialNode.groupState == visibilityCommands)
					{					
						evals = null;
						break;
					}

					foreach (IEvaluation e in evalNode.GetEvaluationsForVisibility())
					{
						IBlockMaterial volume = e as IBlockMaterial;

						if (volume != null)
						{
							evals.Add(volume);
						}
					}
				}
			}
			else
			{
				evals.Add(Evaluation);
			}

			if (evals != null && evals.Count > 0)
			{
				// Toggle: a hidden node is shown, anything else is hidden.
				bool show = State == CustomTreeNode.CheckState.No;

				ChangeBlockMaterialVisibility(evals, show);

				//change check state
				State = show ? CustomTreeNode.CheckState.YesByLayer : CustomTreeNode.CheckState.No;

				if (treeView.SelectedNodes.Count > 1)
				{
					foreach (EvaluationNodeBase evalNode in treeView.SelectedNodes.Filter<EvaluationNodeBase>())
					{			
						evalNode.State = show ? CustomTreeNode.CheckState.YesByLayer : CustomTreeNode.CheckState.No;
					}

					groupState = visibilityCommands;
				}
			}
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return StructureViewImages.AssemblyMate;
		}

		// Drag N Drop Stuff
		public override bool AllowDrop(TreeNode draggedNode, System.Drawing.Point? targetPoint)
		{
			if (draggedNode == this || !targetPoint.HasValue)
			{
				return false;
			}

			bool draggeddNodeIsSelected = TreeView.SelectedNodes.Contains(draggedNode);


			// if multiple selection then cant drag into self
			if (draggeddNodeIsSelected)
			{
				if (TreeView.SelectedNodes.Contains(this))
				{
					return false;
				}

			}

			// block materials can only accept block volumes
			if ((((EvaluationNodeBase)draggedNode).Evaluation as IBlockVolume) == null)
			{
				return false;
			}

			System.Drawing.Point target = targetPoint.Value;

			// Drops inside the node body, more than 3 pixels from its top and bottom edges, are
			// refused; only the thin edge bands are drop targets.
			if (target.Y >= Bounds.Top + 3 && target.Y <= Bounds.Bottom - 3)
			{
				return false;
			}

			// Midpoint example: bounds 100 to 120 give 110; a point above it means before, below
			// it means after.
			System.Drawing.Point mid = new System.Drawing.Point(0, (Bounds.Top + Bounds.Bottom) / 2);

			// when the drop point is before the mid point of the node
			if (target.Y < mid.Y)
			{
				// if the dropping node is right above this node, then cant drop there
				if (PrevNode == draggedNode)
				{
					return false;
				}

				// below cases handle multiple selection

				if (PrevNode != null)
				{
					// With a multi-selection, dropping next to another selected node would leave
					// the order unchanged, so it is refused.
					if (draggeddNodeIsSelected)
					{
						if (TreeView.SelectedNodes.Contains(PrevNode))
						{
							return false;
						}
					}

				}
			}

			// when the drop point is after the mid point of the node
			if (target.Y > mid.Y)
			{
				// if the dropping node is right below this node, then cant drop there
				if (NextNode == draggedNode)
				{
					return false;
				}

				// below cases handle multiple selection

				if (NextNode != null)
				{
					if (draggeddNodeIsSelected)
					{
						if (TreeView.SelectedNodes.Contains(NextNode))
						{
							return false;
						}
					}
				}
			}

			return true;
		}

		// Drag n Drop with block volume
		public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, System.Drawing.Point? targetPoint)
		{
			// AllowDrop rejects a missing point first, so Value is assumed present here.
			System.Drawing.Point target = targetPoint.Value;
			System.Drawing.Point mid = new System.Drawing.Point(0, (Bounds.Top + Bounds.Bottom) / 2);

			// determine the drop code for moving the nodes
			DragDropCode dropCode = DragDropCode.None;
			if (target.Y < mid.Y)
			{
				dropCode = DragDropCode.Before;
			}
			// A point exactly on the midpoint leaves the code as None and the drop is ignored.
			if (target.Y > mid.Y)
			{
				dropCode = DragDropCode.After;
			}

			if (dropCode != DragDropCode.None)
			{
				List<ICommand> commands = new List<ICommand>();

				//find all the volumnes of the dropped nodes (including nested folders)
				List<IBlockVolume> volumes = new List<IBlockVolume>();
				foreach (EvaluationNodeBase evalNode in selectedNodes.Filter<EvaluationNodeBase>())
				{
					foreach (IEvaluation e in evalNode.GetEvaluationsForDragDrop())
					{
						if (e is IBlockVolume)
						{
							volumes.Add(e as IBlockVolume);
						}
					}
				}

				// Adds a single command even when no volumes were found, so the count check below
				// always passes.
				commands.Add(new AddToBlockMaterialCommand(InteractionWindow.ActiveWindow, volumes, Evaluation));

				// run the stuff
				if (commands.Count > 0)
				{
					// Wrapped as one compound command named after its first entry so it undoes as
					// a single step.
					Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
					return true;
				}
			}

			return false;
		}
	}
}

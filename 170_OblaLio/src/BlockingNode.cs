/*
 * Puts a blocking into the structure tree, with its block materials as child nodes. UpdateCore
 * names the node from the caption and stores a default name when there is none. It then derives a
 * tri-state check from the blocking's visibility and the active flags of its block volumes, and
 * syncs the material child nodes. Toggling visibility collects the affected blockings and runs a
 * ShowBlockingCommand through the session. Each blocking that had an up-to-date mesh before the
 * command gets its mesh-updated marker set again afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal class BlockingNode : EvaluationNode<IBlocking>
	{
		public BlockingNode(StructureTreeView treeView, IBlocking obj) : base(treeView, obj)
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
                // The blocking counts as having children only when at least one block material
                // exists, so a blocking without materials behaves as a leaf.
                if (Evaluation.GetChildren<IBlockMaterial>().Count > 0)
                    return true;
				return false;
			}
		}

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // Without meshing licensing, the menu keeps only the delete and rename items, and the
            // mesh, conversion and check/fix entries are left out.
            if (!BlockingMeshSettings.IsMeshingLicensingEnabled)
                return;

			e.InsertMenuSeparator(index++);

			e.InsertMenuItem(index++, "Blocking.ComputeMesh");
            e.InsertMenuItem(index++, "Blocking.HydraMesh");
			e.InsertMenuItem(index++, "Blocking.SaveBlocking");
			e.InsertMenuItem(index++, "Blocking.MergeBlockings");
			e.InsertMenuItem(index++, "Blocking.Convert3DTo2D");
			e.InsertMenuItem(index++, "Blocking.Convert2DTo3D");
			e.AppendSubMenu(UICommandHelper.MakeSubMenu("Blocking.CheckBlocking", "Blocking.CheckFixSubMenu", "Blocking.FixInvertedSubMenu",
                 		    "Blocking.Validate"));
			e.Cancel = index == 0;
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IBlocking evaluation,
		                                       IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
		    IBlocking blocking = evaluation;

            ICaption caption = CaptionHelper.GetCaption(blocking);
		    Text = (IHasName) caption != null ? ((IHasName) caption).Name : "Blocking";
            // A blocking with no caption gets the fallback text stored as its name.
            if ((IHasName)caption == null)
                CaptionHelper.SetName(blocking, Text, false, true);

			// The visibility result is refined only when it is not No; a hidden blocking keeps No.
			State = TreeView.GetVisibilityOrLayerVisibility(blocking);
            if (State != CheckState.No)
            {
                bool activeBlocksExist = false;
                bool inactiveBlocksExist = false;
                foreach (IBlockVolume volume in blocking.BlockVolumes)
                {
                    if (volume.IsActive)
                        activeBlocksExist = true;
                    else
                        inactiveBlocksExist = true;
		        }
                // Example: one active and one inactive volume gives SomeByLayer, all active gives
                // YesByLayer, and no active volume (including no volumes at all) gives NoByLayer.
                State = activeBlocksExist ? (inactiveBlocksExist ? CheckState.SomeByLayer : CheckState.YesByLayer) : CheckState.NoByLayer;
            }

            List<IEvaluation> children = ((IBlocking)Evaluation).GetChildren<IBlockMaterial>().Cast<IEvaluation>().ToList();
            // Child nodes mirror the block materials; their own subtrees are updated only when
            // updateChildren is Yes.
            UpdateNodes(treeView, this, nativeContext, Nodes, children, updateChildren == UpdateChildren.Yes);

		    return true;
		}

		internal void ShowBlocking(ICollection<IBlocking> evals, bool show)
		{
            foreach (IBlocking blocking in evals)
		    {
                // Materials are switched on or off together with the blocking, and block entities
                // are refreshed only when showing.
                blocking.SetBlockMaterialsActive(blocking.BlockMaterials, show);
                if(show)
                    blocking.UpdateBlockEntities();

                blocking.SetVisible(show);
		    }
            if (show)
                BlockingHelper.UpdateClipDatums(evals);
		}

		public void ChangeBlockingVisibility(IBlocking[] evals, bool show)
		{
			// Records, per blocking, whether MeshUpdatedState matched UpdateState before the
			// command. Afterwards only those blockings get the marker copied from the new
			// UpdateState, so a mesh that was up to date still counts as such after a visibility
			// change.
			bool[] evalsUpdated = new bool[evals.Length];

			//Get the initial update state values
			for (int i = 0; i < evals.Length; i++)
			{
				evalsUpdated[i] = (evals[i].MeshUpdatedState == evals[i].UpdateState);
			}
            Session.Current.ExecuteCommand(new ShowBlockingCommand(InteractionWindow.ActiveWindow, evals, show));
			for (int j = 0; j < evals.Length; j++)
			{
				if (evalsUpdated[j])
					evals[j].MeshUpdatedState = evals[j].UpdateState;
			}
		}

		public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes,
		                                              bool showSpecificDesignNodes)
		{
			ICollection<IBlocking> evals = new Set<IBlocking>();
			// With several nodes selected, every blocking behind any selected evaluation node is
			// collected once via AddUnique. Otherwise only this node's blocking is used.
			if (TreeView.SelectedNodes.Count > 1)
			{
				foreach (EvaluationNodeBase node in TreeView.SelectedNodes.Filter<EvaluationNodeBase>())
				{
					foreach (IEvaluation eval in node.GetEvaluationsForVisibility())
					{
						IBlocking curveSegment = eval as IBlocking;
						if (curveSegment != null)
							evals.AddUnique(curveSegment);
					}
				}
			}
			else
				evals.Add(Evaluation);
			if (evals != null && evals.Count > 0)
			{
				// Only the exact No state leads to showing; any other state, including NoByLayer
				// or SomeByLayer, hides all collected blockings.
				bool show = State == CheckState.No;
				ChangeBlockingVisibility(evals.ToArray(), show);
			}
		}

		public override int GetImage(out int overlayIndex)
		{
            int image = StructureViewImages.Blocking;
            overlayIndex = -1;
			// A warning overlay marks a blocking whose mesh is not fully computed; the suppress
			// overlay is applied after that.
			if (!Evaluation.MeshComputedFully())
				overlayIndex = StructureViewImages.WarningOverlay;
            AddSuppressOverlay(ref overlayIndex);
            return image;
		}
	}
}

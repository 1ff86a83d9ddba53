/*
 * Shows a block volume of a blocking object as a leaf tree node, labelled and imaged by its hexa
 * block type. The node's check state follows the block's active flag and the parent node's state.
 * Toggling visibility executes a ShowBlockingObjectsCommand on all selected blocks at once and
 * keeps the command list in groupState.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio.BlockModeler;

namespace OblaLio
{
    [NodeHelperType(typeof(IBlockVolume))]
    [TargetInfo(typeof(object))]
    class BlockVolumeNode : EvaluationNode<IBlockVolume>
    {
        /// <summary>
        /// The command list of the visibility change in which this node changed a multi-node
        /// selection; the other calls of that same change for the selection then do nothing.
        /// </summary>
        private List<ICommand> groupState;

        public BlockVolumeNode(StructureTreeView treeView, IBlockVolume obj)
            : base(treeView, obj)
        {
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // No items are added; the menu is cancelled when index is zero.
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBlockVolume evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            IBlockVolume blockVolume = evaluation;
            string sType;
            // A swept block with a single sweep is labelled Free Block, and a sheet type without
            // the Sheet flag is also a Free Block; only sheet types can gain the hidden faces
            // suffix.
            if (blockVolume.HexaBlockType == HexaBlockType.Mapped)
            {
                sType = "Mapped Block";
            }
            else if (blockVolume.HexaBlockType == HexaBlockType.Swept)
            {
                if (blockVolume.SUBlockFaces.FirstOrDefault().NumSweep == 1)
                    sType = "Free Block";
                else
                    sType = "Swept Block";
            }
            else if (blockVolume.HexaBlockType == HexaBlockType.Sheet)
            {
                if (blockVolume.Sheet)
                {
                    if (blockVolume.SheetStructured)
                    {
                        sType = "Mapped Sheet";
                    }
                    else
                    {
                        sType = "Free Sheet";
                    }
                }
                else
                {
                    sType = "Free Block";
                }

                if (blockVolume.HasBlankedFaces())
                    sType += " (Faces Hidden)";
            }
            else
            {
                sType = "Block";
            }

            ICaption caption = CaptionHelper.GetCaption(evaluation);
            // A caption name overrides the derived type label.
            this.Text = caption != null ? caption.Name : sType;

            IInteractionWindow iw = InteractionWindow.ActiveWindow;
            // An inactive block, a node without a parent or one under a parent at No is shown as
            // No; any other block is YesByLayer.
            if (!blockVolume.IsActive || Parent == null || ((EvaluationNodeBase)Parent).State == CheckState.No)
            {
                State = CheckState.No;
            }
            else
            {
                State = CheckState.YesByLayer;
            }
           
            return true;
        }

        internal void ShowBlock(ICollection<IBlockVolume> evals, bool show)
        {
            // The blocking object is taken from the first block, so the collection must be
            // non-empty and all blocks are treated as belonging to that parent.
            IBlocking blockingObject = evals.FirstOrDefault().Parent;
            ICollection<IPlane> clippingPlanePlanes = BlockingHelper.GetActiveClipPlanes();
            blockingObject.SetBlocksActive(evals, show, updateMesh: true, clipPlanes: clippingPlanePlanes);

            bool visible = show;
            // When hiding, the blocking object stays visible if any of its blocks is still active;
            // hiding its last active block hides the blocking object too.
            if (!show)
            {
                foreach (IBlockVolume volume in blockingObject.BlockVolumes)
                {
                    if (volume.IsActive)
                    {
                        visible = true;
                        break;
                    }
                }
            }
            AppearanceHelper.SetVisible(blockingObject, visible, null);
            InteractionWindow.ActiveWindow.ResetSelection();
        }
        public void ChangeBlockVisibility(ICollection<IBlockVolume> blocks, bool show)
        {
            IBlocking blockingObject = blocks.FirstOrDefault().Parent;
            // Records whether the mesh state matched the current update state before the command
            // runs.
            var isValidated = blockingObject.MeshUpdatedState == blockingObject.UpdateState;

            var blkVolumes = blocks.Cast<IEvaluation>().ToList();
            Session.Current.ExecuteCommand(new ShowBlockingObjectsCommand(InteractionWindow.ActiveWindow, blkVolumes, show));

            // When the states matched before, the mesh state is set to the update state again
            // after the command, so changing block visibility does not leave the two differing.
            if (isValidated)
                blockingObject.MeshUpdatedState = blockingObject.UpdateState;
        }

        public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands, List<StructureNode> nodes, bool showSpecificDesignNodes)
        {
            ICollection<IBlockVolume> blocks = new Set<IBlockVolume>();
            // With several nodes selected, the blocks of every selected node are gathered; if a
            // selected block node already holds this very command list, the change was made
            // earlier in this round and nothing is done.
            if (treeView.SelectedNodes.Count > 1)
            {
                foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(((IEnumerable)treeView.SelectedNodes)))
                {
                    BlockVolumeNode blockNode = node as BlockVolumeNode;
                    // The comparison is by reference to the same list instance.
                    if (blockNode != null && blockNode.groupState == visibilityCommands)
                      {
                        blocks = null;
                        break;
                    }

                    foreach (IEvaluation eval in node.GetEvaluationsForVisibility())
                    {
                        IBlockVolume blockVolume = eval as IBlockVolume;
                        if (blockVolume != null)
                            blocks.Add(blockVolume);
                    }
                }
            }
            else
            {
                blocks.Add(this.Evaluation);
            }
            if (blocks != null && blocks.Count > 0)
            {
                // The toggle goes from the node's state: a node at No is shown, and any other
                // state, even YesByLayer, is hidden.
                bool visible = State == CheckState.No;
                ChangeBlockVisibility(blocks, visible);
                State = visible ? CheckState.Yes : CheckState.No;
                // All selected nodes get the new state directly, and groupState records the list
                // that marks this change as done.
                if (treeView.SelectedNodes.Count > 1)
                {
                    foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(((IEnumerable)treeView.SelectedNodes)))
                    {
                        node.State = visible ? CheckState.Yes : CheckState.No;
                    }
                    this.groupState = visibilityCommands;
                }
            }
        }

        public override int GetImage(out int overlayIndex)
        {            
            int imageIndex = -1;
            overlayIndex = -1;

            IBlockVolume master = this.Evaluation;
            // The image follows the same type rules as the label, except that sheet types use only
            // SheetStructured.
            if (master.HexaBlockType == HexaBlockType.Mapped)
            {
                imageIndex = StructureViewImages.BlockMapped;
            }
            else if (master.HexaBlockType == HexaBlockType.Swept)
            {
                if (master.SUBlockFaces.FirstOrDefault().NumSweep == 1)
                    imageIndex = StructureViewImages.BlockFree;
                else
                    imageIndex = StructureViewImages.BlockSwept;
            }
            else if (master.HexaBlockType == HexaBlockType.Sheet)
            {
                if (master.SheetStructured)
                {
                    imageIndex = StructureViewImages.BlockMapped;
                }
                else
                {
                    imageIndex = StructureViewImages.BlockFree;
                }
            }
            else imageIndex = StructureViewImages.BlockMapped;
            // A locked block gets the lock overlay before the overlay is passed to
            // AddSuppressOverlay.
            if (master.Locked)
                overlayIndex = StructureViewImages.LockOverlay;
            AddSuppressOverlay(ref overlayIndex);
            return imageIndex;
        }
    }
}

/*
 * Shows a mesh as a leaf node in the structure tree and lets selected nodes be reordered by
 * dragging them onto it. The constructor and UpdateCore both cache three facts about the mesh,
 * taken from GraphicsSceneContext: whether it is connected, whether it is manifold and whether it
 * is solid. GetImage combines these cached flags with the visibility State to choose an icon.
 * AllowDrop accepts a drop only near the top or bottom edge of the node and only when the drop
 * would move something. Drop turns the half that was hit into Before or After and runs one
 * combined move-or-copy command for the whole selection.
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
    internal class MeshNode : EvaluationNode<IMesh>
    {
        /// <summary>
        /// Cached so that GetImage does not query the scene on every repaint; both the constructor
        /// and UpdateCore refresh all three fields together.
        /// </summary>
        private bool connected;
        private bool manifold;
        /// <summary>
        /// Filled only through the out parameter of IsMeshConnected; GetImage reads it only in the
        /// branches where connected is true.
        /// </summary>
        private bool? solid;

        public MeshNode(StructureTreeView treeView, IMesh obj): base(treeView, obj)
        {
            // Computed here as well as in UpdateCore, so the icon is already correct before the
            // first update.
            connected = GraphicsSceneContext.IsMeshConnected(Evaluation, out solid);
            manifold = GraphicsSceneContext.IsMeshManifold(Evaluation);
        }

        public override ICollection<IEvaluation> GetChildren()
        {
            // Returns a one-item collection holding the mesh itself, while CanHaveChildren reports
            // false, so no child nodes are expanded.
            return CollectionHelper.Collection((IEvaluation) Evaluation);
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // Each insert increments index, so later items land after earlier ones and the final
            // index shows whether anything was added.
            if (EnclosureBodyHelper.IsEnclosureBody(Evaluation))
                e.InsertMenuItem(index++, "CaeRegenerateEnclosureBody");

            e.InsertMenuItem(index++, "PlaceInComponent");
            // The separate-components item is added only when the command manager reports that
            // command as enabled.
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
                e.InsertMenuItem(index++, "CreateSeparateComponents");
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // The menu is cancelled only when the caller started at zero and no item was inserted;
            // with a nonzero starting index it always opens.
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IMesh evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            IMesh mesh = evaluation;
            string name;
            string description;
            ICaption caption;
            // The tooltip changes only when a caption exists, so an uncaptioned mesh keeps
            // whatever tooltip it already had.
            MeshNodeHelper.GetName(mesh, out name, out description, out caption);
            Text = name;
            if (caption != null)
                ToolTipText = description;

            // The flags are recomputed after the base update, because the evaluation may have
            // changed since construction.
            connected = GraphicsSceneContext.IsMeshConnected(Evaluation, out solid);
            manifold = GraphicsSceneContext.IsMeshManifold(Evaluation);

            // GetImage uses this State to decide between the normal, dimmed and dimmed-by-layer
            // icon sets.
            State = TreeView.GetVisibilityOrLayerVisibility(mesh);

            return true;
        }

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			int image;
			// There are three bands: No gives dimmed icons, NoByLayer and NoAndNoByLayer give
			// by-layer icons, and any other state gives normal icons. Within each band, connected
			// and manifold selects the connected icon and connected but non-manifold selects the
			// non-manifold icon, with solid choosing the solid or quilt variant. An unconnected
			// mesh gets the plain mesh icon. For example, NoByLayer, connected, not manifold and
			// not solid gives MeshNonManifoldQuiltDimmedByLayer.
			CheckState state = State;
			if (state == CheckState.No)
			{
				if (connected)
				{
					if (manifold)
						image = solid.Value ? StructureViewImages.MeshConnectedDimmed : StructureViewImages.MeshConnectedQuiltDimmed;
					else
						image = solid.Value ? StructureViewImages.MeshNonManifoldDimmed : StructureViewImages.MeshNonManifoldQuiltDimmed;
				}
				else
				{
					image = StructureViewImages.MeshDimmed;
				}
			}
			else if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
			{
				if (connected)
				{
					if (manifold)
						image = solid.Value ? StructureViewImages.MeshConnectedDimmedByLayer : StructureViewImages.MeshConnectedQuiltDimmedByLayer;
					else
						image = solid.Value ? StructureViewImages.MeshNonManifoldDimmedByLayer : StructureViewImages.MeshNonManifoldQuiltDimmedByLayer;
				}
				else
				{
					image = StructureViewImages.MeshDimmedByLayer;
				}
			}
			else
			{
				if (connected)
				{
					if (manifold)
						image = solid.Value ? StructureViewImages.MeshConnected : StructureViewImages.MeshConnectedQuilt;
					else
						image = solid.Value ? StructureViewImages.MeshNonManifold : StructureViewImages.MeshNonManifoldQuilt;
				}
				else
				{
					image = StructureViewImages.Mesh;
				}
			}
			// The suppress overlay is applied after the image is chosen and may replace the
			// initial -1 in overlayIndex.
			AddSuppressOverlay(ref overlayIndex);
			return image;
		}

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            //Do not allow object to be dragged onto itself or dragged onto points where it is already sorted.

            if (draggedNode == this || targetPoint == null)
                return false;

            // Records whether the dragged node is part of the multi-selection; the neighbour
            // checks below use it to refuse drops next to other selected nodes.
            bool selected = TreeView.SelectedNodes.Contains(draggedNode);

            if (selected && TreeView.SelectedNodes.Contains(this))
                return false;

            // Only mesh evaluations may be dropped onto a mesh node.
            if (!(((EvaluationNodeBase)draggedNode).Evaluation is IMesh))
                return false;

            Point screen = targetPoint.Value;

            // With Top 100 and Bottom 120, any Y from 103 to 117 is refused, so only the three
            // pixels at each edge count as a drop position.
            if (screen.Y >= Bounds.Top + 3 && screen.Y <= Bounds.Bottom - 3)
                return false; // in the dead zone

            // Here the midpoint is 110: Y below it means before this node and Y above it means
            // after. A node less than six pixels high has no dead zone, so a Y exactly at the
            // midpoint passes every check, and Drop then computes Cancel and does nothing.
            Point mid_pt = new Point(0, (Bounds.Top + Bounds.Bottom)/2);

            if (screen.Y < mid_pt.Y)
            {
                // dropping before us: disallow before ourself or the preceding node
                if (PrevNode == draggedNode)
                    return false;

                // When the dragged node is selected and the previous node is selected too, a drop
                // between them is refused.
                if (PrevNode != null && selected)
                {
                    if (TreeView.SelectedNodes.Contains(PrevNode))
                        return false;
                }
            }
            else if (screen.Y > mid_pt.Y)
            {
                // dropping after us: disallow after ourself or the following node, if any
                if (NextNode == draggedNode)
                    return false;

                if (NextNode != null && selected)
                {
                    if (TreeView.SelectedNodes.Contains(NextNode))
                        return false;
                }
            }

            return true;
        }

        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
            // Every moved or copied object goes into this mesh's parent part, with this mesh as
            // the anchor for Before or After.
            IPart parent = Evaluation.Parent;

            // Drop has no dead-zone check of its own; it relies on AllowDrop having filtered the
            // point, and it reads only which half was hit.
            Point screen = targetPoint.Value;
            Point mid_pt = new Point(0, (Bounds.Top + Bounds.Bottom)/2);

            DragDropCode code = DragDropCode.Cancel;
            if (screen.Y < mid_pt.Y)
                code = DragDropCode.Before;
            else if (screen.Y > mid_pt.Y)
                code = DragDropCode.After;

            if (code != DragDropCode.Cancel)
            {
                List<ICommand> commands = new List<ICommand>();
                // Only EvaluationNodeBase nodes in the selection are used, and each one may give
                // several evaluations; a folder node, for example, gives all of its children.
                foreach (EvaluationNodeBase node in Walk.Filter<EvaluationNodeBase>(selectedNodes))
                {
                    // The Control key is read as each command is built and decides between copying
                    // and moving.
                    foreach (IEvaluation eval in node.GetEvaluationsForDragDrop())
                        commands.Add(new MoveOrCopyObjectCommand(
                                         TreeView.StructureView,
                                         eval, parent, this.Evaluation, code,
                                         ModifierKeyHelper.IsPressed(Keys.Control)));
                }

                if (commands.Count > 0)
                {
                    // All commands are wrapped into one command named after the first and executed
                    // once; Drop reports success only when at least one command exists.
                    Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
                    return true;
                }
            }

            return false;
        }

    }

  /// <summary>
  /// Gives the display name, description and caption of a mesh; NoteNode and MeshNode both build
  /// their labels this way.
  /// </summary>
  public class MeshNodeHelper
  {

    /// <summary>
    /// Convenience overload that discards the description and caption.
    /// </summary>
    public static void GetName(IMesh mesh, out string name)
    {
      string description;
      ICaption caption;
      GetName(mesh, out name, out description, out caption);
    }

    public static void GetName(IMesh mesh, out string name, out string description, out ICaption caption)
    {
      // A mesh without a caption gets Mesh.DefaultName and an empty description, and caption comes
      // back null so the caller can tell the two cases apart.
      caption = CaptionHelper.GetCaption(mesh);
      if (caption != null)
      {
        name = caption.Name;
        description = caption.Description;
      }
      else
      {
        name = Mesh.DefaultName;
        description = string.Empty;
      }
    } 
  }
}

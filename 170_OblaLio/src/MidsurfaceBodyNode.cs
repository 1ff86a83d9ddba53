/*
 * Drives a structure-tree node for a midsurface body. UpdateCore refreshes the label with a
 * thickness suffix and, when the meshing integration option is on, rebuilds child nodes for
 * analysis mesh aspects, which CanHaveChildren mirrors. MenuOpening builds the context menu from
 * the body's Icepak status, the active design window's clipping and the debug setting. GetImage
 * picks a body or quilt icon by visibility state, then layers clip, lock, suppress and Icepak
 * imagery on top. AllowDrop and Drop let other midsurface bodies be placed before or after this
 * node by turning every selected node's drag evaluations into one combined command.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;


#endregion Using directives

namespace OblaLio
{
    internal class MidsurfaceBodyNode : BaseBodyNode<INominalMidsurfaceBody>
    {
        public MidsurfaceBodyNode(StructureTreeView treeView, INominalMidsurfaceBody obj)
            : base(treeView, obj)
        {
        }

        /// <summary/>
        public override bool CanHaveChildren
        {
            get
            {
                // True only when the meshing option is on and at least one analysis mesh aspect
                // exists, which matches the children UpdateCore adds.
                if (IncubatorOptions.MelmedexMeshingIntegration == true && this.Evaluation.GetChildren<IAnalysisMeshAspect>().Count > 0)
                    return true;
                return false;
            }
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, INominalMidsurfaceBody evaluation,
            IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            if (IncubatorOptions.MelmedexMeshingIntegration == true)
            {
                // Mesh aspects are the only children passed to UpdateNodes here; the last argument
                // is true only for UpdateChildren.Yes.
                var list = new List<IEvaluation>(Evaluation.GetChildren<IAnalysisMeshAspect>().Cast<IEvaluation>());
                UpdateNodes(treeView, this, nativeContext, Nodes, list, updateChildren == UpdateChildren.Yes);
            }

            double thickness;
            // The label follows three rules. A common thickness appends its formatted length in
            // parentheses. Otherwise, a body thickness above fit tolerance appends the
            // various-thickness text, and one below it leaves plain Text. A null evaluation leaves
            // DisplayText unchanged.
            if (evaluation != null && evaluation.TryGetCommonThickness(out thickness))
                DisplayText = String.Format("{0} ({1})", Text, Length.Format(thickness, Units.Default));
            else if (evaluation != null)
            {
                // in case the common thickness couldn't be found (this happens if the midsurface is a plane or cylinder)
                // the compute the body thickness directly
                double bodyThickness = evaluation.BodyThickness;
                if (!UIAccuracy.BelowFitTolerance(bodyThickness))
                    DisplayText = String.Format("{0} ({1})", Text, Properties.Resources.VariousThickness);
                else
                    DisplayText = Text;
            }
            return true;
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            IDesignBody eval = Evaluation;

            INominalBody body = Evaluation as INominalBody;
            IIcepakBodyAspect aspect;
            // The convert-to-non-Icepak item appears only for an Icepak body whose aspect can be
            // fetched and that passes FindFixHelper's node validation.
            if (body != null && IcepakBodyHelper.IsIcepakBody(body) && IcepakBodyHelper.TryGetIcepakBodyAspect(body, out aspect))
            {
                if (FindFixHelper.IcepakNodeValidation(body, aspect))
                    e.InsertMenuItem(index++, "CaeConvertToNonIcepakBody");
            }
            // Each insert uses index++, so items stack in the order written, starting at the
            // caller's index.
            e.InsertMenuItem(index++, "CaeRegenerateMidsurface");

            e.InsertMenuItem(index++, "PlaceInComponent");
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
                e.InsertMenuItem(index++, "CreateSeparateComponents");

            DesignWindow dw = InteractionWindow.ActiveWindow as DesignWindow;
            if (dw != null)
            {
                // The exclude-from-clipping item needs an active DesignWindow, plus either a clip
                // exclusion involving this body in the active view or at least one clip datum.
                if ((dw.ActiveView).IsAnyExcludeFromClip(eval) ||
                    dw.ClipDatums.Count > 0)
                {
                    e.InsertMenuItem(index, "ExcludeFromPlanarClipping");
                    index++;
                }
            }

            // The shared helper inserts the delete and rename items and advances index through
            // ref, so later items follow them.
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

            e.InsertMenuItem(index++, "Lock");
            e.InsertMenuItem(index++, "CheckGeometry");

            if (Session.ShowDebugOptions)
            {
                e.InsertMenuSeparator(index++);
                e.InsertMenuItem(index++, "DebugCheckBody30");
                e.InsertMenuItem(index++, "DebugCheckBody70");
                e.InsertMenuItem(index++, "DebugShowLaminar");
                e.InsertMenuItem(index++, "DebugScaleToSize");
            }

            // The menu is cancelled when the running index ends at zero.
            e.Cancel = index == 0;
        }

        public override int GetImage(out int overlayImage)
        {
            // A value of -1 for both outputs means no icon and no overlay; a null or deleted body
            // returns exactly this.
            int imageCode = -1;
            overlayImage = -1;
            INominalMidsurfaceBody currentDesignNode = Evaluation;

            if (currentDesignNode != null && !currentDesignNode.IsDeleted)
            {
                // Solid bodies get body icons and every other type gets quilt icons. In each case
                // No dims the icon, the two by-layer states dim it by layer, and anything else is
                // normal.
                if (currentDesignNode.Type == DesignBodyType.Solid)
                {
                    if (State == CheckState.No)
                        imageCode = StructureViewImages.BodyDimmed;
                    else
                        if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                            imageCode = StructureViewImages.BodyDimmedByLayer;
                        else
                            imageCode = StructureViewImages.Body;
                }
                else
                {
                    if (State == CheckState.No)
                        imageCode = StructureViewImages.QuiltDimmed;
                    else
                        if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                            imageCode = StructureViewImages.QuiltDimmedByLayer;
                        else
                            imageCode = StructureViewImages.Quilt;
                }

                // The clipped overlay needs an active window with cut planes and a body not set to
                // skip clipping; its dimmed form is used only for CheckState.No.
                if ((InteractionWindow.ActiveWindow != null) &&
                     !InteractionWindow.ActiveWindow.IsCutPlanesListEmpty(false) &&
                     !AppearanceHelper.GetSkipClip(currentDesignNode))
                {
                    overlayImage =(this.State == CheckState.No)
                                                     ? StructureViewImages.ClippedDimmedOverlay
                                                     : StructureViewImages.ClippedOverlay;
                }

                // Overlays are assigned in order, so a locked body's lock overlay replaces any
                // clip overlay before AddSuppressOverlay gets its turn through ref.
                if (currentDesignNode.IsLocked)
                    overlayImage = StructureViewImages.LockOverlay;

                AddSuppressOverlay(ref overlayImage);

                // icepak node
                INominalBody body = currentDesignNode as INominalBody;
                // For Icepak bodies, an image from the helper overrides the solid or quilt icon
                // chosen above, but only when one is found.
                if (body != null && IcepakBodyHelper.IsIcepakBody(body))
                {
                    int icepakImage;
                    if (BodyNodeHelper.TryGetImageForIcepakBody(body, out icepakImage))
                        imageCode = icepakImage;
                }
            }

            return imageCode;
        }

        /// <summary/>
        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            if (draggedNode == this || !targetPoint.HasValue)
                return false;

            bool isInSelection = treeView.SelectedNodes.Contains(draggedNode);

            // Dragging one selected node onto another selected node is refused.
            if (isInSelection && treeView.SelectedNodes.Contains(this))
                return false;

            if (!(((EvaluationNodeBase)draggedNode).Evaluation is INominalMidsurfaceBody))
                return false;

            Point dropPoint = targetPoint.Value;
            // Only drops within 3 pixels of the top or bottom edge count. For bounds 100 to 118, a
            // Y of 102 or 116 passes and a Y of 110 is rejected.
            if (!(dropPoint.Y < Bounds.Top + 3) && !(dropPoint.Y > Bounds.Bottom - 3))
                return false;

            // we're dragging to a relative location to this node
            Point divideLine = new Point(0, (Bounds.Top + Bounds.Bottom) / 2);

            // The upper half means before this node. With bounds 100 to 118 the dividing line is
            // at 109, so a Y below 109 is a before-drop.
            if (dropPoint.Y < divideLine.Y)
            {
                // can't move before itself
                if (PrevNode == draggedNode)
                    return false;
                if (PrevNode != null)
                {
                    if (isInSelection && treeView.SelectedNodes.Contains(PrevNode))
                        return false;
                }
            }

            if (dropPoint.Y > divideLine.Y)
            {
                // can't move after itself
                if (NextNode == draggedNode)
                    return false;
                if (NextNode != null)
                {
                    if (isInSelection && treeView.SelectedNodes.Contains(NextNode))
                        return false;
                }
            }

            return true;
        }

        public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
        
                // This body's current parent is passed as the old parent of every command built
                // below.
                IPart oldParent = this.Evaluation.Parent;

                Point dropPoint = targetPoint.Value;
                // we're dragging to a relative location to this node
                Point divideLine = new Point(0, (Bounds.Top + Bounds.Bottom) / 2);
                DragDropCode dragDropCode = DragDropCode.Unknown;
                // Drop uses the same halves as AllowDrop. A point exactly on the line leaves the
                // code Unknown, and nothing is done.
                if (dropPoint.Y < divideLine.Y)
                    dragDropCode = DragDropCode.DropBefore;
                if (dropPoint.Y > divideLine.Y)
                    dragDropCode = DragDropCode.DropAfter;

                if (dragDropCode != DragDropCode.Unknown)
                {
                    List<ICommand> commands = new List<ICommand>();
                    // Only EvaluationNodeBase nodes in the selection contribute, each through its
                    // own GetEvaluationsForDragDrop, so one folder node can add several
                    // evaluations.
                    foreach (EvaluationNodeBase evalNode in Walk.Filter<EvaluationNodeBase>(selectedNodes))
                    {
                        var toAdd = evalNode.GetEvaluationsForDragDrop();
                        foreach (IEvaluation eval in toAdd)
                        {
                            // One command is built per evaluation, targeting this node's
                            // evaluation, with the Control key state read at drop time passed as
                            // the last argument.
                            commands.Add(new MoveOrCopyObjectCommand(
                                TreeView.StructureView, eval, oldParent,  this.Evaluation, dragDropCode, ModifierKeyHelper.IsPressed(Keys.Control)));
                        }
                    }

                    if (commands.Count > 0)
                    {
                        // All commands run as one combined command named after the first.
                        Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
                        return true;
                    }

                }
            
            // Reached when the point sits on the dividing line or no evaluations were gathered.
            return false;
        }
    }
}

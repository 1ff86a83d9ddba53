/*
 * Lists the fillet welds of a weld folder in the structure tree, with one leaf node per weld. The
 * folder derives its check state from all welds and picks an open or closed folder image, dimmed,
 * layer dimmed, mixed or plain to match. Each weld node takes its label, state and image from the
 * master of its occurrence, and marks welds whose geometry is missing or invalid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio {
    [NodeHelperType(typeof(IWeldFolder))]
    [TargetInfo(typeof(object))]
    class WeldFolderNode : PartiallyExpandableEvaluationNode<IWeldFolder> {
        public WeldFolderNode(StructureTreeView treeView, IWeldFolder obj)
            : base(treeView, obj) {
        }

        public override ICollection<IEvaluation> GetChildren() {
            // A new list is built on each call, holding the welds in the order Welds yields them.
            return new List<IEvaluation>(this.Evaluation.Welds);
        }
        
        public override bool CanHaveChildren {
            get { return true; }
        }

        /// <summary>
        /// Only a delete item is inserted, without changing Cancel.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e, int index) {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint) {
            return false;
        }

        public override ICollection<IEvaluation> GetEvaluationsForDragDrop() {
            return GetChildren();
        }
        protected override bool UpdateCore(UpdateChildren updateChildren, IWeldFolder evaluation, IInteractionContext nativeContext) {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            this.Text = Resources.FilletWeldFolderNodeName;
            ICollection<IEvaluation> children = GetChildren();
            // The state is gathered from all welds, not just the listed page.
            this.State = TreeView.CollectVisibilityStatistics(children);
            // With UpdateChildren.None only the state is refreshed and the expansion states are
            // reset; child nodes are not touched.
            if (updateChildren == UpdateChildren.None) {
                ResetExpansionStates();
                return true;
            }

            // An always invisible folder is forced to No and given an empty child list.
            if (IsAlwaysInvisible) {
                State = CheckState.No;
                UpdateNodes(
                    TreeView,
                    this,
                    nativeContext,
                    this.Nodes,
                    EmptyCollection<IEvaluation>.Default,
                    updateChildren == UpdateChildren.Yes);
                return true;
            }
            var list = children;
            // Paging applies only when the children collection is a ChildEvaluationList; otherwise
            // every weld is listed and no expansion node is made.
            ChildEvaluationList childList = children as ChildEvaluationList;
            ExpansionNode node = null;

            if (childList != null) {
                list = childList.GetExpandedChildren(ExpansionStates);
                // An expansion node is made only when some welds are left off the expanded list.
                if (children.Count > 0 && children.Count > list.Count) {
                    node = childList.GetExpansionNode<IWeldFolder>(
                        TreeView,
                        ExpansionStates);
                }
            }

            // All welds or the current page go to UpdateNodes, with the expansion node, if any, as
            // a one-item collection.
            UpdateNodes(
                TreeView,
                this,
                nativeContext,
                this.Nodes,
                list,
                node != null ? CollectionHelper.Create(node) : EmptyCollection<ExpansionNode>.Default,
                updateChildren == UpdateChildren.Yes);
            return true;
        }
        public override int GetImage(out int overlayImage) {
            overlayImage = -1;
            CheckState state = State;
            // No picks the dimmed image, NoByLayer and NoAndNoByLayer the layer dimmed one, Mixed
            // the mixed one and every other state the plain one; a collapsed folder with some
            // welds hidden, state Mixed, shows FolderClosedMixed.
            if (IsExpanded) {
                return state == CheckState.No ? StructureViewImages.FolderOpenDimmed
                                           : (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                                             ? StructureViewImages.FolderOpenDimmedByLayer :
                               (state == CheckState.Mixed ? StructureViewImages.FolderOpenMixed
                                                          : StructureViewImages.FolderOpen);
            } else {
                return state == CheckState.No ? StructureViewImages.FolderClosedDimmed
                                           : (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                                             ? StructureViewImages.FolderClosedDimmedByLayer 
                                             : state == CheckState.Mixed ? StructureViewImages.FolderClosedMixed
                                                                         : StructureViewImages.FolderClosed;
            }
        }
        public override bool HasProperties {
            get { return false; }
        }
    }
    
    [NodeHelperType(typeof(IWeldObject))]
    [TargetInfo(typeof(object))]
    class FilletWeldNode : EvaluationNode<IWeldObject> {
        public FilletWeldNode(StructureTreeView treeView, IWeldObject obj)
            : base(treeView, obj) {
        }

        public override ICollection<IEvaluation> GetChildren() {
            return CollectionHelper.Collection<IEvaluation>(this.Evaluation);
        }

        public override bool CanHaveChildren {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index) {
            e.InsertMenuItem(index, "DeleteNode");
            // The menu is never cancelled, even if nothing precedes the delete item.
            e.Cancel = false;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IWeldObject evaluation, IInteractionContext nativeContext) {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            // Label and state come from the occurrence's master; with no master the update returns
            // false and the node's text and state stay unchanged.
            IWeldObject fillet = Occurrence.GetMaster(evaluation);
            if (fillet == null)
                return false;
            // A null display name gives an empty label.
            this.Text = fillet.Parameters.DisplayName ?? "";
            
            this.State = this.TreeView.GetVisibilityOrLayerVisibility(fillet);
                
            return true;
        }

        public override int GetImage(out int overlayIndex) {
            int imageIndex = -1;
            overlayIndex = -1;

            IWeldObject master = Occurrence.GetMaster(this.Evaluation);
            // A missing or deleted master leaves image index -1 and no overlay.
            if (master != null && !master.IsDeleted) {
                if (State == CheckState.No)
                    imageIndex = StructureViewImages.FilletWeldDimmed;
                else if (State == CheckState.NoByLayer || State == CheckState.NoAndNoByLayer)
                    imageIndex = StructureViewImages.FilletWeldDimmedByLayer;
                else
                {
                    var geom = Occurrence.GetMaster(master).Geometry;
                    // A shown weld whose geometry is null or invalid gets the failed image.
                    if (geom == null || !geom.IsValid)
                    {
                        imageIndex = StructureViewImages.FilletWeldFailed;
                    }
                    else
                    {
                        imageIndex = StructureViewImages.FilletWeld;
                    }
                }                
                AddSuppressOverlay(ref overlayIndex);
            }                
            return imageIndex;
        }
    }
}

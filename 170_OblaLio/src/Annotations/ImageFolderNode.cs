/*
 * Tree node for an image folder. UpdateCore sets the node's text, font and check state from the
 * visibility of the folder's images. It then rebuilds the child nodes through ImageChildList using
 * this node's ExpansionStates, and appends an expansion node when not every image fits. The node
 * shows closed or open folder icons, offers a delete menu item, refuses drops and drags its
 * images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio.Annotations {
    class ImageFolderNode : PartiallyExpandableEvaluationNode<IImageFolder> {

    public ImageFolderNode(StructureTreeView treeView, IImageFolder obj)
      : base(treeView, obj) {
    }

    public override ICollection<IEvaluation> GetChildren() {
      return new CollectionConverter<IRefImage, IEvaluation>(Evaluation.Images);
    }

    public override bool CanHaveChildren {
      get { return true; }
    }

    public override void MenuOpening(MenuEventArgs e, int index) {
      e.InsertMenuItem(index, "DeleteNode");
    }

    public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint) {
      return false;
    }

    public override ICollection<IEvaluation> GetEvaluationsForDragDrop() {
      // Dragging the folder drags the same images that GetChildren lists.
      return GetChildren();
    }

    protected override bool UpdateCore(UpdateChildren updateChildren, IImageFolder folder, IInteractionContext nativeContext) {
      base.UpdateCore(updateChildren, folder, nativeContext);

      Text = Resources.Images;
      NodeFont = StructureViewPanel.RegularFont;

      ICollection<IRefImage> collection = folder.Images;

      // The check state is computed before the early returns, so it is set even when the children
      // are left as they are.
      State = TreeView.CollectVisibilityStatistics(collection);

      // With UpdateChildren.No, only the expansion states are reset and the existing child nodes
      // stay untouched.
      if (updateChildren == UpdateChildren.No) {
        ResetExpansionStates();
        return true;
      }

      // An always-invisible folder is shown unchecked, and all of its child nodes are removed.
      if (IsAlwaysInvisible) {
        State = CheckState.No;
        EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
        return true;
      }

      List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
      ICollection<IEvaluation> evaluations;
      if (collection.Count == 0) {
        evaluations = EmptyCollection<IEvaluation>.Default;
      } else {
        // extraLevel is false, so the first page of images appears without any prior expansion.
        ImageChildList list = new ImageChildList(collection, false);
        evaluations = list.GetExpandedChildren(ExpansionStates);
        // An expansion node is added only when images remain hidden; for example, 2500 images at
        // state 0 show 1000 and get one expansion node.
        if (list.Count > evaluations.Count) {
          expansionNodes.Add(list.GetExpansionNode<IImageFolder>(TreeView, ExpansionStates));
        }
      }

      EvaluationNodeBase.UpdateNodes(TreeView, this, nativeContext,
                                     Nodes, evaluations, expansionNodes, updateChildren == UpdateChildren.Yes);
      return true;
    }

    public override int GetImage(out int overlayIndex) {
      overlayIndex = -1;
      if (!IsExpanded) {
        return StructureViewImages.FolderClosed;
      }

      return StructureViewImages.FolderOpen;
    }

    public override bool HasProperties {
      get { return false; }
    }
  }
}

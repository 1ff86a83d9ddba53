/*
 * Shows a part's beam-profiles folder as a node in the structure tree. Its text comes from a
 * resource string, and its child nodes are the part's beam-profile components, recomputed from the
 * parent part on each update. The node adds only a delete menu entry, accepts no drops and shows
 * no properties. After each update it forces its check state to No, which GetImage maps to a
 * dimmed folder icon, open or closed depending on expansion.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class BeamProfilesFolderNode : EvaluationNode<IBeamProfilesFolder>
    {
        #region Constructors

        public BeamProfilesFolderNode(StructureTreeView treeView, IBeamProfilesFolder obj) : base(treeView, obj)
        {
        }

        #endregion

        #region Overrides

        public override ICollection<IEvaluation> GetChildren()
        {
            return Evaluation.GetBeamProfiles();
        }

        public override bool CanHaveChildren
        {
            get { return true; }
        }

        public override bool IsAlwaysInvisible
        {
            get { return false; }
        }

        public override bool ExplicitVisibility
        {
            get { return false; }
        }

        /// <summary>
        /// Inserts the delete entry at the given position without advancing index and leaves
        /// e.Cancel as it was.
        /// </summary>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            e.InsertMenuItem(index, "DeleteNode");
        }

        public override bool AllowDrop(TreeNode draggedNode, System.Drawing.Point? targetPoint)
        {
            return false;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IBeamProfilesFolder evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            UpdateBeamProfilesFolderNode(TreeView, this, evaluation, nativeContext, updateChildren);
            // Set after the child update, so it overrides whatever state the base update computed.
            State = CheckState.No;
            return true;
        }

        static void UpdateBeamProfilesFolderNode(StructureTreeView treeView, BeamProfilesFolderNode node, IBeamProfilesFolder folder, IInteractionContext nativeContext, UpdateChildren updateChildren)
        {
            node.Text = Properties.Resources.BeamProfilesFolder;
            // With UpdateChildren.No only the text is refreshed, and the existing child nodes are
            // left as they are.
            if (updateChildren == OblaLio.UpdateChildren.No) { return; }
            if (node.IsAlwaysInvisible)
            {
                node.State = CheckState.No;
                UpdateNodes(treeView, node, nativeContext, node.Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
                return;
            }

            // Reads the components from the folder's parent part through the static filter, which
            // gives the same set as calling GetBeamProfiles on the folder.
            IPart part = folder.Parent;
            List<IEvaluation> children = new List<IEvaluation>();
            children.AddRange(BeamProfilesFolder.GetBeamProfiles(part));
            UpdateNodes(treeView, node, nativeContext, node.Nodes, children, updateChildren == UpdateChildren.Yes);
        }

        /// <summary>
        /// Picks one of six folder icons. Expansion selects open or closed, and the check state
        /// selects dimmed for No, dimmed by layer for NoByLayer or NoAndNoByLayer, or normal for
        /// any other state. No overlay is ever set.
        /// </summary>
        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;

            CheckState state = State;

            if (IsExpanded)
            {
                if (state == CheckState.No)
                {
                    return StructureViewImages.FolderOpenDimmed;
                }

                if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                {
                    return StructureViewImages.FolderOpenDimmedByLayer;
                }

                return StructureViewImages.FolderOpen;
            }
            if (state == CheckState.No)
            {
                return StructureViewImages.FolderClosedDimmed;
            }

            if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
            {
                return StructureViewImages.FolderClosedDimmedByLayer;
            }

            return StructureViewImages.FolderClosed;
        }

        public override bool HasProperties
        {
            get { return false; }
        }

        #endregion
    }
}

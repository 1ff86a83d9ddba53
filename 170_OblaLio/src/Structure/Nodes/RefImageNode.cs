/*
 * Shows a reference image as a leaf node in the structure tree. UpdateCore takes the text and
 * tooltip through RefImageNodeHelper.GetName and the check state from the tree's visibility.
 * GetImage then picks an icon from that state and from whether the image has wrap data. The
 * context menu adds replace, place-in-component and, when enabled, separate-components commands
 * after the shared delete and rename items.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.Structure.Nodes
{
    class RefImageNode : EvaluationNode<IRefImage>
    {
        #region Public operations

        public RefImageNode(StructureTreeView treeView, IRefImage obj)
            : base(treeView, obj)
        { }

        #endregion

        #region Base class overrides

        public override ICollection<IEvaluation> GetChildren()
        {
            // The node's only evaluation is the image itself, even though CanHaveChildren reports
            // false.
            return CollectionHelper.Collection((IEvaluation)Evaluation);
        }

        public override bool CanHaveChildren
        {
            get
            {
                return false;
            }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            // The helper moves index past any items it inserts, so the commands below follow them.
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

            e.InsertMenuItem(index++, "ReplaceRefImage");
            e.InsertMenuItem(index++, "PlaceInComponent");
            // CreateSeparateComponents is offered only while that UI command is enabled.
            if (UICommandManager.Instance.IsUICommandEnabled("CreateSeparateComponents", true))
                e.InsertMenuItem(index++, "CreateSeparateComponents");

            e.Cancel = index == 0;
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, IRefImage evaluation, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);

            IRefImage refImage = evaluation;
            string name, description;
            ICaption caption;
            RefImageNodeHelper.GetName(refImage, out name, out description, out caption);
            this.Text = name;
            // The tooltip is set only for captioned images; uncaptioned ones keep their current
            // tooltip.
            if (caption != null)
                this.ToolTipText = description;

            // State must be set here because GetImage chooses the dimmed icons from it.
            this.State = this.TreeView.GetVisibilityOrLayerVisibility(refImage);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            int imageIndex = -1;
            overlayIndex = -1;

            IRefImage refImage = Evaluation;
            if (refImage != null && !refImage.IsDeleted)
            {
                CustomTreeNode.CheckState state = State;
                // Null WrapData selects the plain icon set, and any wrap data selects the wrapped
                // set, each dimmed by check state.
                if (refImage.WrapData == null)
                {
                    if (state == CustomTreeNode.CheckState.No)
                        imageIndex = StructureViewImages.RefImageDimmed;
                    else if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                        imageIndex = StructureViewImages.RefImageDimmedByLayer;
                    else
                        imageIndex = StructureViewImages.RefImage;
                }
                else
                {
                    if (state == CustomTreeNode.CheckState.No)
                        imageIndex = StructureViewImages.RefImageWrappedDimmed;
                    else if (state == CustomTreeNode.CheckState.NoByLayer || state == CustomTreeNode.CheckState.NoAndNoByLayer)
                        imageIndex = StructureViewImages.RefImageWrappedDimmedByLayer;
                    else
                        imageIndex = StructureViewImages.RefImageWrapped;
                }
            }

            return imageIndex;
        }

        #endregion
    }

    public class RefImageNodeHelper
    {

        /// <summary>
        /// This overload discards the description and caption.
        /// </summary>
        public static void GetName(IRefImage refImage, out string name)
        {
            string desciption;
            ICaption caption;
            GetName(refImage, out name, out desciption, out caption);
        }

        public static void GetName(IRefImage refImage, out string name, out string description, out ICaption caption)
        {
            // Uncaptioned images fall back to RefImage.DefaultName with an empty description.
            caption = CaptionHelper.GetCaption(refImage);
            if (caption != null)
            {
                name = caption.Name;
                description = caption.Description;
            }
            else
            {
                name = RefImage.DefaultName;
                description = string.Empty;
            }
        }
    }
}

/*
 * Base tree node for the structure view's tree views. It stores display text, image and overlay
 * indices, a check state and a check-box flag, which subclasses fill in, and it routes refresh
 * through the abstract Update(UpdateChildren). The parameterless Update() asks subclasses to
 * refresh children only while the node is expanded. Most members are virtual defaults that
 * subclasses override: no drop target, no image (-1), children allowed, properties available and
 * explicit visibility. The treeView field is never assigned here, so any member that reads it
 * needs a subclass to set it first.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.Win32;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// An alternative TreeNode implementation used in the StructureView's TreeViews.
    /// </summary>
    public abstract class CustomTreeNode : TreeNode, ITreeNode
    {
        /// <summary>
        /// Values run from Yes = 0 to Unknown = 7 in declaration order, then 8, 9 and 10 for the
        /// three explicit states. Each alias shares its target's value, so None and Unknown are one
        /// value, YesPartial and Mixed are one, and SomeByLayer, YesByLayerPartial and MixedByLayer
        /// are one; a switch case on any of them matches the others.
        /// </summary>
        public enum CheckState
        {
            Yes,
            No,
            Mixed,
            YesByLayer,
            NoByLayer,
            MixedByLayer,
            NoAndNoByLayer,
            Unknown,
            None = Unknown,
            YesPartial = Mixed,
            SomeByLayer = MixedByLayer,
            YesByLayerPartial = MixedByLayer,
            // The save command's spelling of No (the node's box not checked: hidden).
            Unchecked = No,
            // The structure tree view model's visibility spellings: shown and hidden are Yes and
            // No; the mixed body/evaluation states and a suppressed node are states of their own.
            Visible = Yes,
            Hidden = No,
            BodyVisibleEvalInvisible = 8,
            BodiesHiddenEvalVisible = 9,
            Suppressed = 10,
        }

        protected StructureTreeView treeView;
        private string displayText;
        private int image;
        private int overlayimage;
        private bool checkBoxes = true;
        internal NodeSelectionState selectionState;
        private CheckState state;

        protected CustomTreeNode()
        {
        }

        protected abstract void Update(UpdateChildren updateChildren);

        public long DebugId
        {
            get { return 0; }
        }

        public string DebugIdString
        {
            get { return string.Empty; }
        }

        public virtual bool CanHaveChildren
        {
            get { return true; }
        }

        public string DisplayText
        {
            get { return displayText; }
            set { displayText = value; }
        }

        /// <summary>
        /// TreeNode.Text is not virtual, so this property is declared anew rather than overriding
        /// it, and code that holds the node as a plain TreeNode reaches base.Text directly. An
        /// unchanged value here skips the base setter.
        /// </summary>
        public virtual string Text
        {
            get { return base.Text; }
            set
            {
                if (value != base.Text)
                {
                    base.Text = value;
                }
            }
        }

        public string ToolTipText
        {
            get { return base.ToolTipText; }
            set
            {
                if (value != base.ToolTipText)
                {
                    base.ToolTipText = value;
                }
            }
        }

        internal int Image
        {
            get { return image; }
            set
            {
                if (image != value)
                {
                    image = value;
                }
            }
        }

        internal int OverlayImage
        {
            get { return overlayimage; }
            set
            {
                if (overlayimage != value)
                {
                    overlayimage = value;
                }
            }
        }

        public bool VisibilityChangeOnly
        {
            get { return treeView.VisibilityChangeOnly; }
        }


        /// <summary>
        /// An expanded node refreshes its children too (UpdateChildren.Yes); a collapsed one
        /// refreshes only itself (UpdateChildren.No).
        /// </summary>
        public void Update()
        {
            Update(IsExpanded ? UpdateChildren.Yes : UpdateChildren.No);
        }

        public virtual void MenuOpening(MenuEventArgs e, int index)
        {
        }

        public virtual bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
        {
            return false;
        }

        public virtual bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
        {
            return false;
        }

        #region ITreeNode

        /// <summary>
        /// These explicit ITreeNode members forward to TreeNode's own IsExpanded and Expand.
        /// </summary>
        bool ITreeNode.IsExpanded
        {
            get { return IsExpanded; }
        }

        void ITreeNode.Expand()
        {
            Expand();
        }

        #endregion

        public virtual Color IntrinsicForeColor
        {
            get { return Color.Empty; }
        }

        public virtual bool HasProperties
        {
            get { return true; }
        }

        public int ImageIndex
        {
            get
            {
                return -1;
            }
            set
            {
            }
        }

        public CheckState State
        {
            get { return state; }
            set { state = value; }
        }

        public bool CheckBoxes
        {
            get { return checkBoxes; }
            set { checkBoxes = value; }
        }

        public virtual bool IsAlwaysInvisible
        {
            get { return false; }
        }

        public virtual bool ExplicitVisibility
        {
            get { return true; }
        }

        public virtual object AlternativeTag
        {
            get { return null; }
        }

        public virtual IList<Image> ImageList
        {
            get
            {
                return StructureViewImages.Images;
            }
        }

        public virtual IList<Image> OverlayImageList
        {
            get
            {
                return StructureViewImages.Images;
            }
        }

        /// <summary>
        /// The default of -1 for both the image and the overlay means no image; subclasses return
        /// StructureViewImages indices chosen from State.
        /// </summary>
        public virtual int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            return -1;
        }

        /// <summary>
        /// For example, a PlanarCrossSectionNode whose text is Front gives PlanarCrossSectionNode:
        /// "Front".
        /// </summary>
        public override string ToString()
        {
            return GetType().Name + ": \"" + Text + "\"";
        }

    }
}

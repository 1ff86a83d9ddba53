/*
 * Shows a snippet as a leaf tree node labelled from its caption, with a fixed visibility state and
 * a fixed block icon.
 */
#region Using directives

using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

#endregion Using directives

namespace OblaLio
{
    class SnippetNode : EvaluationNode<ISnippet>
    {
        #region Constructors

        /// <summary/>
        public SnippetNode(StructureTreeView treeView, ISnippet obj)
            : base(treeView, obj)
        {
        }

        /// <summary/>
        public override ICollection<IEvaluation> GetChildren()
        {
            // Hands the snippet's own evaluation to CollectionHelper.Collection; CanHaveChildren
            // below stays false.
            return CollectionHelper.Collection<IEvaluation>(Evaluation);
        }

        /// <summary/>
        public override bool CanHaveChildren
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Events Processing

        /// <summary/>
        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

            // The menu is cancelled when the running index is still zero after the delete and
            // rename items.
            e.Cancel = index == 0;
        }
        #endregion

        #region protected override bool UpdateCore(bool updateChildren, BaseObject evaluation)

        /// <summary/>
        protected override bool UpdateCore(UpdateChildren updateChildren, ISnippet evaluation,
            IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, evaluation, nativeContext);
            var caption = CaptionHelper.GetCaption(evaluation);
            // Without a caption, the label falls back to the literal "Snippet".
            Text = caption != null ? caption.Name : "Snippet";
            // State is set to YesByLayer on every update, whatever the snippet's own visibility.
            State = CheckState.YesByLayer;
            return true;
        }
        #endregion

        /// <summary/>
        public override int GetImage(out int overlayIndex)
        {
            // No overlay and no suppress overlay are applied, so the block icon is all that
            // GetImage returns.
            overlayIndex = -1;
            int image = StructureViewImages.Block;

            return image;
        }
    }
}

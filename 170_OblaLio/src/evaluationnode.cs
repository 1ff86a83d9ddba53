/*
 * Gives EvaluationNodeBase typed access to a tag of type TEvaluation. The untyped UpdateCore
 * override rejects evaluations of any other type, adds an EmptyNode placeholder when children are
 * not being updated, and then hands off to a typed UpdateCore that derived nodes override. A
 * DEBUG-only helper marks mutable captions in the node text.
 */
using System.Diagnostics;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A node where TEvaluation is the type of the tag.
    /// </summary>
    internal abstract class EvaluationNode<TEvaluation> : EvaluationNodeBase where TEvaluation : class, IEvaluation
    {
        protected EvaluationNode(StructureTreeView treeView, TEvaluation obj)
            : base(treeView, obj)
        {
        }

        protected TEvaluation MasterEvaluation
        {
            get
            {
                // Reads the raw tag instead of Evaluation, so the master is found without first
                // converting to the active window's context; a tag of another type gives null.
                TEvaluation eval = Tag as TEvaluation;
                if (eval == null)
                {
                    return null;
                }

                return Occurrence.GetMaster(eval);
            }
        }

        public new TEvaluation Evaluation
        {
            get { return GetEvalFromNode<TEvaluation>(this); }
        }

        protected sealed override bool UpdateCore(UpdateChildren updateChildren, IEvaluation evaluation, IInteractionContext nativeContext)
        {
            TEvaluation e = evaluation as TEvaluation;
            if (e == null)
            {
                // False stops the base Update before it refreshes suppress state or selection, and
                // UpdateOneNode then removes the node.
                return false;
            }

            // A node that can have children keeps a placeholder while its children are not loaded,
            // so the tree can still show it as expandable.
            if (updateChildren == UpdateChildren.No && Nodes.Count == 0 && CanHaveChildren)
            {
                TreeView.AddNode(Nodes, new EmptyNode());
            }

            return UpdateCore(updateChildren, e, nativeContext);
        }

        protected virtual bool UpdateCore(UpdateChildren updateChildren, TEvaluation evaluation, IInteractionContext nativeContext)
        {
            Image = -2;
            OverlayImage = -2;
            return true;
        }

        /// <summary>
        /// Conditional removes calls to this method from non-DEBUG builds, including evaluation of
        /// their arguments.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugDecorateText(ICaption caption)
        {
            if (IncubatorOptions.DebugCaptions)
            {
                if (caption == null)
                {
                    caption = CaptionHelper.GetCaption(this.Evaluation);
                }
                if (caption.IsMutable)
                {
                    Text = Text + " *";
                }
            }
        }
    }
}

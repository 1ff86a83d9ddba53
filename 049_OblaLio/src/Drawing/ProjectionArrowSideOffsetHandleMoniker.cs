using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Names the side offset handle of one arrow of a drawing view's projection arrow by the view's moniker and the side. The
    /// handle is looked up again on every resolve.
    /// </summary>
    [Serializable]
    internal class ProjectionArrowSideOffsetHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private IMoniker<IDrawingView> drawingViewMoniker;
        private bool isLeft;

        public ProjectionArrowSideOffsetHandleMoniker(IMoniker<IDrawingView> drawingViewMoniker, bool isLeft)
        {
            this.drawingViewMoniker = drawingViewMoniker;
            this.isLeft = isLeft;
        }

        protected ProjectionArrowSideOffsetHandleMoniker()
        {
        }

        public override bool Equals(object obj)
        {
            var other = obj as ProjectionArrowSideOffsetHandleMoniker<TEvaluation>;
            if (other == null)
                return false;
            return drawingViewMoniker.Equals(other.drawingViewMoniker) && isLeft == other.isLeft;
        }

        public override int GetHashCode()
        {
            return drawingViewMoniker.GetHashCode() ^ isLeft.GetHashCode();
        }

        /// <summary>
        /// Null when the view does not resolve or has no projection arrow.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            IDrawingView view = drawingViewMoniker.Resolve(context);
            if (view == null)
                return null;
            IDrawingViewProjectionArrow arrow = view.ProjectionArrow;
            return arrow == null ? null : arrow.GetArrowSideHandle(isLeft);
        }

        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return CollectionHelper.ConvertAll<IDrawingView, IEvaluation>(
                drawingViewMoniker.ResolveSurvivors(context),
                delegate(IDrawingView view) {
                    IDrawingViewProjectionArrow arrow = view.ProjectionArrow;
                    return arrow == null ? null : arrow.GetArrowSideHandle(isLeft);
                });
        }

        public override bool ResolvesTo(IEvaluation eval)
        {
            IProjectionArrowSideOffsetHandle handle = eval as IProjectionArrowSideOffsetHandle;
            if (handle == null)
                return false;
            return Object.Equals(((IHasMoniker<IDrawingView>)handle.Parent.Parent).Moniker, drawingViewMoniker) &&
                handle.IsLeft == isLeft;
        }

        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return drawingViewMoniker.IsResolvable(doc, def);
        }

        protected sealed override bool HasInterDocRelationshipCore
        {
            get { return drawingViewMoniker != null && drawingViewMoniker.HasInterDocRelationship; }
        }

        public sealed override InterDocRelationship InterDocRelationship
        {
            get { return ((IMoniker)drawingViewMoniker).InterDocRelationship; }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new ProjectionArrowSideOffsetHandleMoniker<TOtherEvaluation>(drawingViewMoniker, isLeft);
        }
    }
}

using System.Linq;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Paint pickbox of the fix tools. While problem areas are picked (or excluded) the stroke
    /// paints only objects that belong to one of the handler's problem areas; in geometry
    /// selection it paints as any paint pickbox.
    /// </summary>
    internal class ProblemAreaPaintPickbox : PaintPickBox
    {
        private readonly IProblemAreaHandler handler;

        public ProblemAreaPaintPickbox(IInteractionWindow window, IInteractionContext context, PickboxFaceSelectionMethod faceSelectionMethod, PickboxSelectionMergeType mergeType, IProblemAreaHandler handler)
            : base(window, context, faceSelectionMethod, mergeType)
        {
            this.handler = handler;
        }

        protected override void CheckEvalCursorHit(ICursorRay cursorRay, Set<IEvaluation> evals, out IMeshPoint meshPoint)
        {
            if (handler.SelectionMode == ProblemAreaSelectionMode.Geometry)
            {
                base.CheckEvalCursorHit(cursorRay, evals, out meshPoint);
                return;
            }

            var hits = new Set<IEvaluation>();
            base.CheckEvalCursorHit(cursorRay, hits, out meshPoint);
            foreach (IEvaluation eval in hits)
            {
                if (handler.ProblemAreas.Any(problemArea => problemArea.Evals.Contains(eval)))
                    evals.Add(eval);
            }
        }
    }
}

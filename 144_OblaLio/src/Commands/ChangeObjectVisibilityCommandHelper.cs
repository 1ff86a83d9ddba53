using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// What the visibility commands act on beyond the selection.
    /// </summary>
    public static class ChangeObjectVisibilityCommandHelper
    {
        /// <summary>
        /// Every object under the active window's object that carries a visibility (as
        /// ChangeObjectVisibilityCommand takes them: faces only at face level), the deleted ones
        /// left out; empty without an active window.
        /// </summary>
        public static ICollection<IEvaluation> GetAllEvals(bool faceLevel)
        {
            var evals = new List<IEvaluation>();
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null && window.Object != null)
                Collect(window.Object, faceLevel, evals);
            return evals;
        }

        private static void Collect(IEvaluation parent, bool faceLevel, List<IEvaluation> evals)
        {
            foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
            {
                if (child.IsDeleted || (!faceLevel && child is INominalFace))
                    continue;
                if (child is IHasVisibility)
                    evals.Add(child);
                Collect(child, faceLevel, evals);
            }
        }
    }
}

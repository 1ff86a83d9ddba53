using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The delete command's work on the objects selected in a window (see DeleteHelper for how each
    /// kind of object is deleted).
    /// </summary>
    public static class DeleteSelectedHelper
    {
        /// <summary>
        /// The command name the deletion runs under.
        /// </summary>
        public const string Name = "Delete";

        /// <summary>
        /// True when there is something to delete: at least one object, and every object is still
        /// there and is not a part (parts are removed through their components).
        /// </summary>
        public static bool ValidateArguments(ICollection<IEvaluation> evals)
        {
            return evals != null && evals.Count > 0 && evals.All(eval => eval != null && !eval.IsDeleted && !(eval is IPart));
        }

        /// <summary>
        /// Deletes the objects and clears the window's selection, which would otherwise still hold
        /// them.
        /// </summary>
        public static void DeleteSelection(IInteractionWindow window, ICollection<IEvaluation> evals)
        {
            if (evals == null || evals.Count == 0)
            {
                return;
            }

            if (window != null && window.RootContext != null)
            {
                window.RootContext.ClearSelection();
            }

            DeleteHelper.DeleteObjects(evals.ToList());
        }

        /// <summary>
        /// The delete command's task: deletes the objects selected in the window.
        /// </summary>
        public static void Execute(IInteractionWindow window, List<IEvaluation> evals)
        {
            DeleteSelection(window, evals);
        }
    }
}

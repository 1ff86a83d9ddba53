using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Removes the junctions among the given evaluations. Bends are removed only when removeBends
    /// is set (the junction tool and the hard edge path); the plain remove leaves them.
    /// </summary>
    public class RemoveSheetMetalJunctionCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly bool removeBends;

        public RemoveSheetMetalJunctionCommand(IInteractionWindow window, IEnumerable<IEvaluation> evals, bool removeBends)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.evals = evals;
            this.removeBends = removeBends;
        }

        /// <summary>
        /// The junctions of the context's selection that the plain remove takes (live ones that
        /// are not bends); false when there is none.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ICollection<ISheetMetalJunction> junctions)
        {
            junctions = new List<ISheetMetalJunction>();
            if (context == null)
                return false;
            foreach (IEvaluation eval in context.Selection)
            {
                ISheetMetalJunction junction = eval as ISheetMetalJunction;
                if (junction != null && !junction.IsDeleted && junction.Type != SheetMetalJunctionType.Bend && !junctions.Contains(junction))
                    junctions.Add(junction);
            }
            return junctions.Count > 0;
        }

        public string Name
        {
            get { return Properties.Resources.AssignJunctions; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ISheetMetalJunction> junctions = new List<ISheetMetalJunction>();
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalJunction junction = eval as ISheetMetalJunction;
                if (junction == null || junction.IsDeleted || junctions.Contains(junction))
                    continue;
                if (junction.Type == SheetMetalJunctionType.Bend && !removeBends)
                    continue;
                junctions.Add(junction);
            }
            foreach (ISheetMetalJunction junction in junctions)
            {
                if (!junction.IsDeleted)
                    junction.Delete();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}

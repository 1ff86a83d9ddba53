using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes the corner reliefs among the given objects reliefs of 2D corners, or of 3D corners.
    /// </summary>
    public class ModifySheetMetalRelief2DCornerCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly bool is2DCorner;

        public ModifySheetMetalRelief2DCornerCommand(IInteractionWindow window, IEnumerable<IEvaluation> evals, bool is2DCorner)
        {
            Argument.IsNotNull("evals", evals);
            this.window = window;
            this.evals = evals;
            this.is2DCorner = is2DCorner;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalCornerReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool any = false;
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalCornerRelief relief = eval as ISheetMetalCornerRelief;
                if (relief == null || relief.IsDeleted)
                    continue;
                relief.Is2DCorner = is2DCorner;
                any = true;
            }
            if (!any)
                throw CommandException.Create(Name);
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

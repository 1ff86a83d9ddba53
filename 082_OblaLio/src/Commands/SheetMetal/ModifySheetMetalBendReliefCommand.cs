using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Gives the bend reliefs among the given evaluations (reliefs, or junctions: their reliefs)
    /// the relief type and sizes of the info; what the info leaves null each relief keeps.
    /// </summary>
    public class ModifySheetMetalBendReliefCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly IEnumerable<IEvaluation> evals;
        private readonly SheetMetalBendReliefInfo info;

        public ModifySheetMetalBendReliefCommand(IInteractionWindow window, IEnumerable<IEvaluation> evals, SheetMetalBendReliefInfo info)
        {
            Argument.IsNotNull("evals", evals);
            Argument.IsNotNull("info", info);
            this.window = window;
            this.evals = evals;
            this.info = info;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalBendReliefs; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!info.ValidChange())
                return;
            List<ISheetMetalBendRelief> reliefs = new List<ISheetMetalBendRelief>();
            foreach (IEvaluation eval in evals)
            {
                ISheetMetalBendRelief relief = eval as ISheetMetalBendRelief;
                if (relief != null)
                {
                    if (!reliefs.Contains(relief))
                        reliefs.Add(relief);
                    continue;
                }
                ISheetMetalJunction junction = eval as ISheetMetalJunction;
                if (junction == null || junction.IsDeleted)
                    continue;
                foreach (ISheetMetalBendRelief junctionRelief in junction.BendReliefs)
                {
                    if (!reliefs.Contains(junctionRelief))
                        reliefs.Add(junctionRelief);
                }
            }
            foreach (ISheetMetalBendRelief relief in reliefs)
            {
                if (relief.IsDeleted)
                    continue;
                if (info.ReliefType.HasValue && relief.Type != info.ReliefType.Value)
                    relief.Type = info.ReliefType.Value;
                if (info.Width.HasValue)
                    relief.Width = info.Width.Value;
                if (info.Radius.HasValue)
                    relief.Radius = info.Radius.Value;
                if (info.Depth.HasValue)
                    relief.ReliefDepth = info.Depth.Value;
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

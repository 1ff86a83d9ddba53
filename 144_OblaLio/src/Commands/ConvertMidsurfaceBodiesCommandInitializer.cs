using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertMidsurfaceBodiesCommand: the picked objects (a face or edge
    /// names its body), the thickness and whether the midsurface bodies are selected afterwards.
    /// </summary>
    public class ConvertMidsurfaceBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly bool select;
        private ConvertMidsurfaceBodiesCommand command;

        public ConvertMidsurfaceBodiesCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> nomEntities, double? thickness, bool select, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            this.select = select;
            NomEntities = nomEntities ?? new List<IEvaluation>();
            Thickness = thickness;
        }

        /// <summary>The objects picked.</summary>
        public ICollection<IEvaluation> NomEntities { get; private set; }

        /// <summary>The thickness of the midsurface bodies; null when none was given (nothing is converted).</summary>
        public double? Thickness { get; private set; }

        /// <summary>The midsurface bodies made, once the command has run (empty before).</summary>
        public ICollection<INominalBody> AddedBodies
        {
            get
            {
                if (command != null && command.CreatedBodies != null)
                    return command.CreatedBodies;
                return new List<INominalBody>();
            }
        }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = NomEntities.Select(BodyCombineHelper.GetNominalBody).Where(b => b != null).Distinct().ToList();
            command = new ConvertMidsurfaceBodiesCommand(window ?? InteractionWindow.ActiveWindow, bodies, Thickness ?? 0, select);
            return command;
        }
    }
}

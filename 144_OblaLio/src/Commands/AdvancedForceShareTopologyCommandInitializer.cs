using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a forced share of picked objects
    /// (<see cref="AdvancedForceShareTopologyCommand"/>): the objects of the contact as picked,
    /// and the tolerance.
    /// </summary>
    public class AdvancedForceShareTopologyCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public AdvancedForceShareTopologyCommandInitializer(IInteractionWindow window, IList<SelectionPoint> contactTopologies, double tolerance,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ContactTopologies = contactTopologies ?? new List<SelectionPoint>();
            Tolerance = tolerance;
        }

        /// <summary>The objects of the contact, as picked.</summary>
        public IList<SelectionPoint> ContactTopologies { get; private set; }

        /// <summary>The distance within which the objects are shared.</summary>
        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            var selections = new List<ICollection<SelectionPoint>> { ContactTopologies.ToList() };
            return AdvancedForceShareTopologyCommand.Create(window ?? InteractionWindow.ActiveWindow, null, selections, Tolerance, true);
        }
    }
}

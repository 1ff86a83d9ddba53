using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays groups of shared contacts
    /// (<see cref="CreateSharedContactNamedSelectionCommand"/>): the objects of each contact as
    /// picked, and the tolerance.
    /// </summary>
    public class CreateSharedContactNamedSelectionCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public CreateSharedContactNamedSelectionCommandInitializer(IInteractionWindow window, IList<IList<SelectionPoint>> contactTopologyLists, double tolerance,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ContactTopologyLists = contactTopologyLists ?? new List<IList<SelectionPoint>>();
            Tolerance = tolerance;
        }

        /// <summary>The objects of each contact, as picked.</summary>
        public IList<IList<SelectionPoint>> ContactTopologyLists { get; private set; }

        /// <summary>The distance within which the contacts were found.</summary>
        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            List<ICollection<SelectionPoint>> selections = ContactTopologyLists.Select(l => (ICollection<SelectionPoint>)l.ToList()).ToList();
            return CreateSharedContactNamedSelectionCommand.Create(window ?? InteractionWindow.ActiveWindow, null, selections, Tolerance, true);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the forced share of contacts found by a search: the commands set
    /// (<see cref="SetCommand"/>) run as one; the tolerance is that of the first
    /// <see cref="AdvancedForceShareTopologyCommand"/> among them (the fitting tolerance when there
    /// is none), and the excluded areas are the selection points of its excluded contacts.
    /// </summary>
    public class FixAllForceShareTopologyCommandInitializer : EvalTrackerCommandInitializer
    {
        private List<ICommand> commands = new List<ICommand>();

        public FixAllForceShareTopologyCommandInitializer(ICommandInfo info = null)
            : base(true, info)
        {
        }

        /// <summary>Sets the commands run.</summary>
        public void SetCommand(IEnumerable<ICommand> shareCommands)
        {
            commands = shareCommands == null ? new List<ICommand>() : shareCommands.Where(c => c != null).ToList();
        }

        private AdvancedForceShareTopologyCommand First
        {
            get { return commands.OfType<AdvancedForceShareTopologyCommand>().FirstOrDefault(); }
        }

        /// <summary>The distance within which the contacts were found.</summary>
        public double Tolerance
        {
            get { return First == null ? Accuracy.FitTolerance : First.Tolerance; }
        }

        /// <summary>The selection points of each excluded contact.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas
        {
            get
            {
                if (First == null)
                    return new List<ICollection<SelectionPoint>>();
                return First.ProblemAreas.Where(a => a.IsExcluded)
                    .Select(a => (ICollection<SelectionPoint>)a.Evals.Select(e => new SelectionPoint(e)).ToList()).ToList();
            }
        }

        public override ICommand GetCommand()
        {
            return new CommandArrayCommand(commands, First == null ? "Force Share Topology" : First.Name);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the unsharing of areas found by a search: the commands set
    /// (<see cref="SetCommand"/>) run as one; the options are those of the first
    /// <see cref="UnshareTopologyCommand"/> among them (groups included and lower topology
    /// unshared, as the script options default, when there is none), and the excluded areas are
    /// the selection points of its excluded areas.
    /// </summary>
    public class FixAllUnshareTopologyCommandInitializer : EvalTrackerCommandInitializer
    {
        private List<ICommand> commands = new List<ICommand>();

        public FixAllUnshareTopologyCommandInitializer(ICommandInfo info = null)
            : base(true, info)
        {
        }

        /// <summary>Sets the commands run.</summary>
        public void SetCommand(IEnumerable<ICommand> unshareCommands)
        {
            commands = unshareCommands == null ? new List<ICommand>() : unshareCommands.Where(c => c != null).ToList();
        }

        private UnshareTopologyCommand First
        {
            get { return commands.OfType<UnshareTopologyCommand>().FirstOrDefault(); }
        }

        /// <summary>Whether the areas were searched for with the shared groups included.</summary>
        public bool IncludeGroups
        {
            get { return First == null || First.IncludeGroups; }
        }

        /// <summary>Whether the topology below the faces is unshared too.</summary>
        public bool UnshareLowerTopology
        {
            get { return First == null || First.UnshareLowerTopology; }
        }

        /// <summary>The selection points of each excluded area.</summary>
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
            return new CommandArrayCommand(commands, First == null ? "Unshare Topology" : First.Name);
        }
    }
}

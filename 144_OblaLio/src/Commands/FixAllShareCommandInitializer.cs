using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the sharing of all areas found by a search: the commands set
    /// (<see cref="SetCommand"/>) run as one; the tolerance and the excluded areas are those of
    /// the first <see cref="ExecuteShareTopologyCommand"/> among them (the script's default
    /// tolerance, 1e-5, when there is none); whether instances are preserved and whether the run
    /// upgraded a legacy database are as recorded.
    /// </summary>
    public class FixAllShareCommandInitializer : EvalTrackerCommandInitializer
    {
        private const double DefaultTolerance = 1E-05;

        private List<ICommand> commands = new List<ICommand>();

        public FixAllShareCommandInitializer(bool preserveInstances, bool legacyDatabase, ICommandInfo info = null)
            : base(true, info)
        {
            PreserveInstances = preserveInstances;
            LegacyDatabase = legacyDatabase;
        }

        /// <summary>Sets the commands run.</summary>
        public void SetCommand(IEnumerable<ICommand> shareCommands)
        {
            commands = shareCommands == null ? new List<ICommand>() : shareCommands.Where(c => c != null).ToList();
        }

        private ExecuteShareTopologyCommand First
        {
            get { return commands.OfType<ExecuteShareTopologyCommand>().FirstOrDefault(); }
        }

        public double Tolerance
        {
            get { return First == null ? DefaultTolerance : First.Tolerance; }
        }

        public bool PreserveInstances { get; private set; }

        /// <summary>Whether the run upgraded the legacy share topology of the model.</summary>
        public bool LegacyDatabase { get; private set; }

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
            return new CommandArrayCommand(commands, First == null ? "Share Topology" : First.Name);
        }
    }
}

using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the unsharing of specific shared objects in the active window: an
    /// UnshareTopologyCommand of the picked objects (as one selection), with or without the
    /// shared groups and the topology below the faces.
    /// </summary>
    public class FixSpecificUnshareTopologyCommandInitializer : EvalTrackerCommandInitializer
    {
        public FixSpecificUnshareTopologyCommandInitializer(ICollection<IEvaluation> evals, bool includeGroups, bool unshareLowerTopology, ICommandInfo info = null)
            : base(true, info)
        {
            Evals = evals ?? new List<IEvaluation>();
            IncludeGroups = includeGroups;
            UnshareLowerTopology = unshareLowerTopology;
        }

        /// <summary>The objects unshared, as picked.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        public bool IncludeGroups { get; private set; }

        public bool UnshareLowerTopology { get; private set; }

        public override ICommand GetCommand()
        {
            var selection = new List<SelectionPoint>();
            foreach (IEvaluation eval in Evals)
                selection.Add(new SelectionPoint(eval));
            return UnshareTopologyCommand.Create(InteractionWindow.ActiveWindow, null,
                new List<ICollection<SelectionPoint>> { selection }, IncludeGroups, UnshareLowerTopology, true);
        }
    }
}

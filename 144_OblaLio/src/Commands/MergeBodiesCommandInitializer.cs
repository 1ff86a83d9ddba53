using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MergeBodiesCommand: the bodies, as picked (the first is the one the
    /// others merge into), whether an error stops the merge and whether bodies of other parts may
    /// be made independent.
    /// </summary>
    public class MergeBodiesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;
        private readonly CommandResults results;

        public MergeBodiesCommandInitializer(IRootContext rootContext, ICollection<SelectionPoint> nomSelPointBodies, CommandResults results,
            bool abortOnError, bool canMakeIndependent, ICommandInfo info = null)
            : base(true, info)
        {
            this.rootContext = rootContext;
            this.results = results;
            NomSelPointBodies = nomSelPointBodies ?? new List<SelectionPoint>();
            AbortOnError = abortOnError;
            CanMakeIndependent = canMakeIndependent;
        }

        /// <summary>The bodies to merge, as picked.</summary>
        public ICollection<SelectionPoint> NomSelPointBodies { get; private set; }

        /// <summary>Whether a body that can't be merged stops the command.</summary>
        public bool AbortOnError { get; private set; }

        /// <summary>Whether bodies of other parts may be made independent and merged.</summary>
        public bool CanMakeIndependent { get; private set; }

        public override ICommand GetCommand()
        {
            ICollection<INominalBody> bodies = SelectionPoint.Evaluations(NomSelPointBodies).OfType<INominalBody>().ToList();
            return new MergeBodiesCommand(rootContext ?? InteractionWindow.ActiveWindow.RootContext, bodies, results, AbortOnError, CanMakeIndependent);
        }
    }
}

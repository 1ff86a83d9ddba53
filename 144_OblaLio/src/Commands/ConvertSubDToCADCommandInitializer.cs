using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertSubDToCADCommand in the active window: the bodies converted
    /// (the SubD bodies among the evaluations) and whether the cage is kept (convertCage, as the
    /// cage conversion of the ribbon keeps it).
    /// </summary>
    public class ConvertSubDToCADCommandInitializer : EvalTrackerCommandInitializer
    {
        public ConvertSubDToCADCommandInitializer(ICollection<IEvaluation> evals, bool convertCage, ICommandInfo info = null)
            : base(info != null, info)
        {
            Evals = evals ?? new List<IEvaluation>();
            ConvertCage = convertCage;
        }

        /// <summary>The bodies converted, as given.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>Whether the SubD body and its cage are kept beside the CAD body.</summary>
        public bool ConvertCage { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertSubDToCADCommand(InteractionWindow.ActiveWindow, Evals.OfType<INominalBody>().ToList(), false, ConvertCage, false);
        }
    }
}

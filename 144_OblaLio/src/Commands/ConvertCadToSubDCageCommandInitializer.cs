using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ConvertCadToSubDCageCommand in the active window: the bodies
    /// converted; they are replaced.
    /// </summary>
    public class ConvertCadToSubDCageCommandInitializer : EvalTrackerCommandInitializer
    {
        public ConvertCadToSubDCageCommandInitializer(ICollection<IEvaluation> bodies, ICommandInfo info = null)
            : base(info != null, info)
        {
            Bodies = bodies ?? new List<IEvaluation>();
        }

        /// <summary>The bodies converted, as given.</summary>
        public ICollection<IEvaluation> Bodies { get; private set; }

        public override ICommand GetCommand()
        {
            return new ConvertCadToSubDCageCommand(InteractionWindow.ActiveWindow, Bodies.OfType<INominalBody>().ToList(), false, false);
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MakeComponentsFromEvalsCommand in the active window: the objects
    /// moved and whether each goes into a component of its own (separate) or all into one.
    /// </summary>
    public class MakeComponentsFromEvalsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly bool separate;
        private MakeComponentsFromEvalsCommand command;

        public MakeComponentsFromEvalsCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evals, bool separate, ICommandInfo info = null)
            : base(true, info)
        {
            Evals = evals ?? new List<IEvaluation>();
            this.separate = separate;
        }

        /// <summary>The objects moved into the new components.</summary>
        public ICollection<IEvaluation> Evals { get; private set; }

        /// <summary>The name of the (first) component made, once the command has run; else null.</summary>
        public string CompName
        {
            get
            {
                ICollection<IPart> parts;
                if (command != null && command.TryGetCreatedParts(out parts))
                    return NominalHelper.GetName(parts.First());
                return null;
            }
        }

        public override ICommand GetCommand()
        {
            command = new MakeComponentsFromEvalsCommand(InteractionWindow.ActiveWindow.RootContext, Evals, !separate, separate);
            return command;
        }
    }
}

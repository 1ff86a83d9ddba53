using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs a NewPartCommand from a script: the new component goes under the given part (the
    /// root part) or under the part of the given component. CompName is the name the new part got.
    /// </summary>
    public class NewPartCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private NewPartCommand _command;

        public NewPartCommandInitializer(IInteractionWindow window, IEvaluation eval, ICommandInfo info = null)
            : base(info != null, info)
        {
            this.window = window;
            this.DefiningEvaluation = eval;
        }

        public IEvaluation DefiningEvaluation { get; }

        public string CompName
        {
            get { return _command?.Component == null ? null : Part.GetPartName(_command.Component.Source); }
        }

        public override ICommand GetCommand()
        {
            IPart target = DefiningEvaluation as IPart ?? (DefiningEvaluation as IComponent)?.SourceOccurrence;
            IPart sourcePart;
            window.GetNativeContextAndNativeEval<IPart>(target, out sourcePart);
            _command = new NewPartCommand(window.RootContext, sourcePart);
            return _command;
        }
    }
}

using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RestoreNamedFilletCommand in the active window: the named fillet
    /// selections restored.
    /// </summary>
    public class RestoreNamedFilletCommandInitializer : EvalTrackerCommandInitializer
    {
        public RestoreNamedFilletCommandInitializer(IInteractionWindow window, ICollection<INamedFilletSelection> fillets, ICommandInfo info = null)
            : base(true, info)
        {
            FilletList = fillets ?? new List<INamedFilletSelection>();
        }

        /// <summary>The named fillet selections restored.</summary>
        public ICollection<INamedFilletSelection> FilletList { get; private set; }

        public override ICommand GetCommand()
        {
            return new RestoreNamedFilletCommand(InteractionWindow.ActiveWindow, FilletList);
        }
    }
}

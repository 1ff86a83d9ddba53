using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a DeleteEmptyComponentsCommand: the window and the root (a part or a
    /// component) under which empty components are deleted.
    /// </summary>
    public class DeleteEmptyComponentsCommandInitializer : EvalTrackerCommandInitializer
    {
        public DeleteEmptyComponentsCommandInitializer(IInteractionWindow window, IEvaluation root, ICommandInfo info = null)
            : base(true, info)
        {
            Window = window;
            Root = root;
        }

        /// <summary>The window the command runs in.</summary>
        public IInteractionWindow Window { get; private set; }

        /// <summary>The part or component under which empty components are deleted.</summary>
        public IEvaluation Root { get; private set; }

        public override ICommand GetCommand()
        {
            return new DeleteEmptyComponentsCommand(Window ?? InteractionWindow.ActiveWindow, Root);
        }
    }
}

using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays an InsertBeamProfileCommand: the file the profile comes from and the
    /// name it is given.
    /// </summary>
    public class InsertBeamProfileCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public InsertBeamProfileCommandInitializer(IInteractionWindow window, string filename, string itemName, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Filename = filename;
            ItemName = itemName;
        }

        /// <summary>The file the profile is inserted from.</summary>
        public string Filename { get; private set; }

        /// <summary>The name the inserted profile is given.</summary>
        public string ItemName { get; private set; }

        public override ICommand GetCommand()
        {
            return new InsertBeamProfileCommand(window, Filename, ItemName, false);
        }
    }
}

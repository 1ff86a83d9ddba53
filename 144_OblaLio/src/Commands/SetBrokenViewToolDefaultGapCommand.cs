using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Drawing;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command to change the broken view tool's default gap.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class SetBrokenViewToolDefaultGapCommand : WindowCommand, ICommand, IJournalCommand
    {
        private string defaultGapText;

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="window">The window which is hosting the tool operating the broken view.</param>
        /// <param name="scaleText">String representation of the new default gap length.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(IInteractionWindow window, string scaleText)
        {
            // The text is passed through unparsed; parsing and validation happen in Apply against
            // the active tool.
            return Session.Current.ExecuteCommand(new SetBrokenViewToolDefaultGapCommand(window, scaleText));
        }

        /// <summary>
        /// Instantiates the command.
        /// </summary>
        /// <param name="window">The window which is hosting the tool operating the broken view.</param>
        /// <param name="defaultGapText">String representation of the new default gap length.</param>
        public SetBrokenViewToolDefaultGapCommand(IInteractionWindow window, string defaultGapText)
            : base(window)
        {
            this.defaultGapText = defaultGapText;
        }

        /// <summary>
        /// Gets the user visible name of this command.
        /// </summary>
        public string Name
        {
            // This command shares its user visible name with the view scale commands.
            get { return DrawingViewHelper.ChangeViewScale; }
        }

        /// <summary>
        /// Prepares for the command. Used for validation before the command is executed.
        /// </summary>
        public void Prepare() { }

        /// <summary>
        /// Executes the command and changes the default gap.
        /// </summary>
        public void Apply()
        {
            // If the window's active tool is not a broken view tool the command does nothing and
            // still counts as succeeded.
            BrokenViewTool tool = ((IHostWindow)Window).ActiveTool as BrokenViewTool;
            if (tool is null) return;

            double value;
            // Text the tool cannot parse fails the command with an invalid-length error and leaves
            // DefaultGap unchanged.
            if (!tool.ParseDefaultGapText(defaultGapText, out value))
                throw CommandException.Create(Properties.Resources.InvalidLength);

            tool.DefaultGap = value;
        }

        /// <summary>
        /// Completes the command.
        /// </summary>
        public void Complete() { }
        /// <summary>
        /// Finish the command.
        /// </summary>
        /// <param name="succeeded">True if the command succeeded.</param>
        public void Finally(bool succeeded) { }
        /// <summary>
        /// Gets a string for the signature of the command.
        /// </summary>
        public string Signature
        {
            get
            {
                // The raw user text is the signature, so replay parses it again the same way.
                return defaultGapText;
            }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}

using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Drawing;

namespace OblaLio.Commands
{
    /// <summary>
    /// Command to change the partial detail view scale.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class SetPartialDetailViewToolScaleCommand : WindowCommand, ICommand, IJournalCommand
    {
        private string scaleText;

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="window">The window which is hosting the tool operating the partial detail view.</param>
        /// <param name="scaleText">String representation of the new scale.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(IInteractionWindow window, string scaleText)
        {
            // The scale text is stored as given; the tool interprets it when ScaleText is set.
            return Session.Current.ExecuteCommand(new SetPartialDetailViewToolScaleCommand(window, scaleText));
        }

        /// <summary>
        /// Instantiates the command.
        /// </summary>
        /// <param name="window">The window which is hosting the tool operating the partial detail view.</param>
        /// <param name="scaleText">String representation of the new scale.</param>
        public SetPartialDetailViewToolScaleCommand(IInteractionWindow window, string scaleText)
            : base(window)
        {
            this.scaleText = scaleText;
        }

        /// <summary>
        /// Gets the user visible name of this command.
        /// </summary>
        public string Name
        {
            get { return DrawingViewHelper.ChangeViewScale; }
        }

        /// <summary>
        /// Prepares for the command. Used for validation before the command is executed.
        /// </summary>
        public void Prepare() { }

        /// <summary>
        /// Executes the command and changes the view scale.
        /// </summary>
        public void Apply()
        {
            PartialDetailViewTool tool = ((IHostWindow)Window).ActiveTool as PartialDetailViewTool;
            // With no partial detail view tool active the command does nothing and still counts as
            // succeeded.
            if (tool is null) return;
            // No parsing happens here; whatever validation exists belongs to the tool's ScaleText
            // setter.
            tool.ScaleText = scaleText;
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
                // The raw scale text is journaled, so replay gives the tool the same string.
                return scaleText;
            }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}

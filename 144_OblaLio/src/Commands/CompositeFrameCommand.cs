using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The composite frame command.
    /// </summary>
    public sealed class CompositeFrameCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="compositeFrame">The composite frame</param>
        /// <returns>Whether to execute</returns>
        public static bool Execute(bool compositeFrame)
        {
            // Runs through the session so the change is journaled and undoable.
            return Session.Current.ExecuteCommand(new CompositeFrameCommand(compositeFrame));
        }

        #region "Constructors"
        /// <summary>
        /// CompositeFrameCommand Constructor
        /// </summary>
        /// <param name="compositeFrame">The composite frame</param>
        public CompositeFrameCommand(bool compositeFrame)
        {
            this.compositeFrame = compositeFrame;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => string.Format(Properties.Resources.CompositeFrameCommandName);
        #endregion

        #region "Methods"
        /// <summary>
        /// Prepare method
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Update result after executing the command
        /// </summary>
        public void Apply()
        {
            // The change only applies when the active tool is a notes edit tool showing the
            // geometric tolerance ribbon tab; otherwise the command does nothing and still reports
            // success.
            NotesEditTool activeTool = InteractionWindow.ActiveWindow?.ActiveTool as NotesEditTool;
            if (activeTool != null && activeTool.ShowGeometricToleranceRibbonTab)
            {
                activeTool.GeometricToleranceCompositeFrameChanged(compositeFrame);
            }
        }

        /// <summary>
        /// Complete method
        /// </summary>
        public void Complete()
        {
        }

        /// <inheritdoc />
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Gets value indicating whether the command was aborted
        /// </summary>
        public bool IsAborted { get { return false; } }
        #endregion

        #region "Internal"
        /// <summary>
        /// The setting passed to the tool in Apply and written into the journal signature.
        /// </summary>
        private bool compositeFrame = false;
        #endregion

        /// <summary>
        /// Gets The Signature
        /// </summary>
        public string Signature => JournalHelper.BuildOptionsString(compositeFrame);

        /// <summary>
        /// Gets value indicating whether the command is journaled before executed.
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;
    }
}

using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The feature control frame command.
    /// </summary>
    public sealed class FeatureControlFrameCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="frameIndex">The frame index</param>
        /// <param name="compartment">The compartment</param>
        /// <param name="text">The text</param>
        /// <returns>Whether to execute</returns>
        public static bool Execute(int frameIndex, int compartment, string text)
        {
            return Session.Current.ExecuteCommand(new FeatureControlFrameCommand(frameIndex, compartment, text));
        }

        #region "Constructors"
        /// <summary>
        /// FeatureControlFrameCommand Constructor
        /// </summary>
        /// <param name="frameIndex">The frame index</param>
        /// <param name="compartment">The compartment</param>
        /// <param name="text">The text</param>
        public FeatureControlFrameCommand(int frameIndex, int compartment, string text)
        {
            this.frameIndex = frameIndex;
            this.compartment = compartment;
            this.text = text;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => string.Format(Properties.Resources.FeatureControlFrameCommandName);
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
            while (true)
            {
                // Does nothing unless the active tool is a notes edit tool showing the geometric
                // tolerance tab. The command still completes without error.
                NotesEditTool activeTool = InteractionWindow.ActiveWindow?.ActiveTool as NotesEditTool;
                if (activeTool != null && activeTool.ShowGeometricToleranceRibbonTab)
                {
                    // Sets the text of one compartment in one frame. The indices are passed on
                    // unchecked.
                    activeTool.GeometricToleranceFeatureControlFrameChanged(frameIndex, compartment, text);
                }
                return;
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
        /// Together with text, these values form both the edit that is applied and the journal
        /// signature.
        /// </summary>
        private int frameIndex = 0;
        private int compartment = 0;
        private string text = null;
        #endregion

        /// <summary>
        /// Gets The Signature
        /// </summary>
        public string Signature
        {
            get
            {
                while (true)
                {
                    // The text is wrapped in brackets so that it stays one delimited item in the
                    // journal options string. For example, a text of "A B" is written as "[A B]",
                    // and null becomes "[]".
                    return JournalHelper.BuildOptionsString(frameIndex, compartment, "[" + text + "]");
                }
            }
        }

        /// <summary>
        /// Gets value indicating whether the command is journaled before executed.
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;
    }
}

using ApolloEngineManaged;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    /// <summary>
    /// Sets the global result display mode inside a transaction.
    /// </summary>
    public class SetDisplayModeCommand : ICommand
    {
        private ApolloAdapter.DisplayMode mode;
        private IInteractionWindow window;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="m">Display Mode</param>
        /// <param name="window">Command interaction window</param>
        public SetDisplayModeCommand(ApolloAdapter.DisplayMode m, IInteractionWindow window)
        {
            mode = m;
            this.window = window;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="m">Display Mode</param>
        /// <param name="window">Command interaction window</param>
        public SetDisplayModeCommand(ScDisplayMode m, IInteractionWindow window)
        {
            mode = (ApolloAdapter.DisplayMode)m;
            this.window = window;
        }
        #region ICommand Members

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return "DisplayMode"; }
        }

        /// <summary>
        /// Prepare
        /// </summary>
        public void Prepare()
        {
        }

        /// <summary>
        /// Apply
        /// </summary>
        public void Apply()
        {
            using (Transaction transaction = new Transaction())
            {
                // The mode is stored as its integer value, so both enums must share the same
                // numbering.
                SrResult.Instance.DisplayMode = (int)mode;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Complete
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Finally
        /// </summary>
        /// <param name="succeeded">succeeded</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// IsAborted
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="displayMode">Display Mode</param>
        /// <returns>An icommand containing the new display mode</returns>
        public static ICommand Create(ScDisplayMode displayMode)
        {
            return new SetDisplayModeCommand(displayMode, InteractionWindow.ActiveWindow);
        }

        #endregion
    }
}

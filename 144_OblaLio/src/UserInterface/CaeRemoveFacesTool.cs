using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The actual command tool object.
    /// </summary>
    class CaeRemoveFacesTool : BaseRemoveTool
    {
        #region  Creation

        /// <summary>
        /// Constructs the command tool object for the given interaction context window.
        /// Initializes the remove faces handler for that context window.
        /// </summary>
        public CaeRemoveFacesTool(IInteractionWindow window)
            : base(window)
        {
            this.handler = new CaeRemoveFacesHandler(window);
        }

        #endregion

        #region Control Options

        /// <summary>
        /// Checks and updates whether the Complete option can be enabled.
        /// </summary>
        public override bool CanComplete
        {
            // Enablement comes from the registered command, so it is the command's own state that
            // decides when Complete is available.
            get { return UICommandManager.Instance.IsUICommandEnabled(this.CompleteCommandName, true); }
        }

        /// <summary>
        /// Invokes the Complete command.
        /// </summary>
        public override void Complete()
        {
            // Completing runs through the shared command, so the toolbar and the HUD finish the
            // tool the same way.
            UICommandManager.Instance.ExecuteUICommand(this.CompleteCommandName, false);
        }

        /// <summary>
        /// Returns the Complete option's command name.
        /// </summary>
        public override string CompleteCommandName
        {
            get
            {
                // This name must match the registered command, or both CanComplete and Complete
                // act on a command that does not exist.
                return "ToolGuideCaeRemoveFacesComplete";
            }
        }
        #endregion

    }
}

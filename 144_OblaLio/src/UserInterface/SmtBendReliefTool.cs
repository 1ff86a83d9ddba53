
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool that the user can use to select faces and apply bend reliefs
    /// on sheet metal parts.
    /// </summary>
    internal class SmtBendReliefTool : SmtBaseAssignmentTool, IHasToolHints
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmtBendReliefTool"/> class.
        /// </summary>
        /// <param name="window">Provides access to an interactive window.</param>
        public SmtBendReliefTool(IInteractionWindow window)
            : base(window)
        {
            // The handler is created per tool instance for this window.
            this.Handler = new SmtBendReliefHandler(window);
        }

        /// <inheritdoc />
        string IHasToolHints.Hint => HintResources.SmtApplyActiveEdgeReliefType;
    }
}

using OblaLio.Api.V20.Scripting.Selection;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V20.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns the selections that were added while the command was paused for input.
    /// </summary>
    public class PauseAndGetInputResult : CommandResult
    {
        /// <summary>
        /// Gets the primary selection - a list of all of the new items, in the order selected.
        /// </summary>
        public ISelection PrimarySelection { get; private set; }

        /// <summary>
        /// Gets the secondary selection - an item selected with the ctrl key pressed.
        /// </summary>
        public ISelection SecondarySelection { get; private set; }

        /// <summary>
        /// Gets the results of a command that includes a pause for input.
        /// </summary>
        /// <param name="primary"></param>
        /// <param name="secondary"></param>
        /// <param name="success"></param>
        internal PauseAndGetInputResult(ISelection primary, ISelection secondary, bool success) : base(success)
        {
            // Either selection may be whatever the caller passed, including null; no command info
            // is kept, so GetCreated throws.
            PrimarySelection = primary;
            SecondarySelection = secondary;
        }
    }
}

using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of a component command script Run (ComponentHelper): whether the command succeeded.
    /// </summary>
    public class ComponentCommandResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentCommandResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public ComponentCommandResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end ComponentCommandResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace

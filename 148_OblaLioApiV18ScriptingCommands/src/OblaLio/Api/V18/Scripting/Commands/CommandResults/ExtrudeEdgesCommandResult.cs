using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of extruding edges: whether it succeeded, and the command info it ran with.
    /// </summary>
    public class ExtrudeEdgesCommandResult : CommandResult
    {
        /// <summary>
        /// Constructor (callers may give the success alone)
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public ExtrudeEdgesCommandResult(bool success, ICommandInfo info = null) : base(success, info)
        {
        }
    }
}

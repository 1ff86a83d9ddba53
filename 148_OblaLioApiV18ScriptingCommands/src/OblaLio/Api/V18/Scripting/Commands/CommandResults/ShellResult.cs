using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of a shell: whether it succeeded, and the command info it ran with.
    /// </summary>
    public class ShellResult : CommandResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public ShellResult(bool success, ICommandInfo info) : base(success, info)
        {
        }
    }
}

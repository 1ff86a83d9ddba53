using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of a constant round: whether it succeeded, and the command info it ran with.
    /// </summary>
    public class ConstantRoundResult : CommandResult
    {
        /// <summary>
        /// Constructor (callers may give the success alone)
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public ConstantRoundResult(bool success, ICommandInfo info = null) : base(success, info)
        {
        }
    }
}

using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of the pull curve point command: whether it succeeded, and the command info it
    /// ran with.
    /// </summary>
    public class PullCurvePointCommandResult : CommandResult
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public PullCurvePointCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
        }
    }
}

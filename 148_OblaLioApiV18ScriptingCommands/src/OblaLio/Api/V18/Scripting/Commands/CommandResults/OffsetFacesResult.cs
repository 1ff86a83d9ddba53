using OblaLio.Commands.Script;

namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of offsetting faces: whether it succeeded, and the command info it ran with.
    /// </summary>
    public class OffsetFacesResult : CommandResult
    {
        /// <summary>
        /// A result with no command info.
        /// </summary>
        /// <param name="success">Success state of the command</param>
        public OffsetFacesResult(bool success) : this(success, null)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Success state of the command</param>
        /// <param name="info">The command info the script passed, if any</param>
        public OffsetFacesResult(bool success, ICommandInfo info) : base(success, info)
        {
        }
    }
}

using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the MergeBodies command script Run: whether the command succeeded.
    /// </summary>
    public class MergeBodiesResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeBodiesResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public MergeBodiesResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end MergeBodiesResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace

using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the Midsurface command script Run: whether the command succeeded.
    /// </summary>
    public class MidsurfaceResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MidsurfaceResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public MidsurfaceResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end MidsurfaceResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace

using OblaLio.Commands.Script;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the Enclosure command script Run: whether the command succeeded.
    /// </summary>
    public class EnclosureResult : CommandResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnclosureResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="info">The command info the script passed, if any.</param>
        public EnclosureResult(bool success, ICommandInfo info = null)
            : base(success, info)
        {
        } // end Constructor
    } // end EnclosureResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults namespace

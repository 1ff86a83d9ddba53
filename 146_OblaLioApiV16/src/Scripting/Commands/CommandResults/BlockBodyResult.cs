using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Block Body command script run
    /// </summary>
    public class BlockBodyResult : CommandResult
    {
        /// <summary>
        /// Output body if command succeeds
        /// Null if command does not succeed
        /// </summary>
        public IDocObject CreatedBody { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockBodyResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created bodies, if the command succeeded.</param>
        public BlockBodyResult(bool success, INominalBody? subject = null)
            : base(success)
        {
            // CreatedBody stays null when no body is given.
            if (subject != null)
            {
                // The nominal body is wrapped into a script IDocObject; the concrete wrapper type
                // is chosen by DocObjectHelper.
                CreatedBody = DocObjectHelper.CreateWrapper(subject);
            }
        } // end Constructor
    } // end BlockBodyResult
}

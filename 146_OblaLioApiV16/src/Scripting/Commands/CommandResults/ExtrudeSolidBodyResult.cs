using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Extrude Solid Body command script run
    /// </summary>
    public class ExtrudeSolidBodyResult : CommandResult
    {
        /// <summary>
        /// Output body if command succeeds
        /// Null if command does not succeed
        /// </summary>
        public IDocObject CreatedBody { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrudeSolidBodyResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created solid body, if the command succeeded.</param>
        public ExtrudeSolidBodyResult(bool success, IDesignBody? subject = null)
            : base(success)
        {
            // CreatedBody stays null when no solid body is given.
            if (subject != null)
            {
                // The subject is already an IDesignBody, so it is stored as passed.
                CreatedBody = subject;
            }
        } // end Constructor
    } // end ExtrudeSolidBodyResult
}

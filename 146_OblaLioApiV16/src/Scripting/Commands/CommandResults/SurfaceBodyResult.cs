using OblaLio.Api.V16.Scripting;
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Surface Body command script run
    /// </summary>
    public class SurfaceBodyResult : CommandResult
    {
        /// <summary>
        /// Output body if command succeeds
        /// Null if command does not succeed
        /// </summary>
        public IDocObject CreatedBody { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceBodyResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created surface, if the command succeeded.</param>
        public SurfaceBodyResult(bool success, IDesignBody? subject = null)
            : base(success)
        {
            // CreatedBody stays null when no surface body is given.
            if (subject != null)
            {
                // The subject is already an IDesignBody, so it is stored as passed.
                CreatedBody = subject;
            }
        } // end Constructor
    } // end SurfaceBodyResult
}

using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Circular Surface command script run
    /// </summary>
    public class CircularSurfaceResult : CommandResult
    {
        /// <summary>
        /// Output body if command succeeds
        /// Null if command does not succeed
        /// </summary>
        public IDocObject CreatedBody { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularSurfaceResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created bodies, if the command succeeded.</param>
        public CircularSurfaceResult(bool success, INominalBody? subject = null)
            : base(success)
        {
            // CreatedBody stays null when no body is given, regardless of success.
            if (subject != null)
            {
                // The nominal body is wrapped into a script IDocObject through DocObjectHelper.
                CreatedBody = DocObjectHelper.CreateWrapper(subject);
            }
        } // end Constructor
    } // end CircularSurfaceResult
}

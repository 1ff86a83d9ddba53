using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of a Public API Move Command
    /// </summary>
    public class MoveResult : CommandResult
    {
        /// <summary>
        /// List of output Bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public IList<IDocObject> CreatedBody { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MoveResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created body, if the command succeeded.</param>
        public MoveResult(bool success, IList<INominalBody>? subject = null)
            : base(success)
        {
            // CreatedBody stays null when no bodies are given; it holds a list despite its
            // singular name.
            if (subject != null)
            {
                // Each nominal body is wrapped into a script IDocObject.
                CreatedBody = DocObjectHelper.CreateWrapper(subject);
            }
        } // end Constructor
    } // end MoveResult
}

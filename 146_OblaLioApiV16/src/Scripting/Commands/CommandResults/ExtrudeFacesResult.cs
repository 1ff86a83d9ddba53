using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the ExtrudeFaces command script Run
    /// </summary>
    public class ExtrudeFacesResult : CommandResult
    {
        /// <summary>
        /// List of created bodies.
        /// </summary>
        /// <remarks>
        /// Will be null if body are no created.
        /// </remarks>
        public IList<IDocObject> CreatedBodies { get; private set; }

        /// <summary>
        /// This returns null when CreatedBodies is null, which happens when no subject was passed. It
        /// returns null when the list is empty.
        /// </summary>
        public IDocObject CreatedBody => CreatedBodies?.FirstOrDefault();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtrudeFacesResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The created bodies, if the command succeeded.</param>
        public ExtrudeFacesResult(bool success, IList<INominalBody>? subject = null)
            : base(success)
        {
            // When no subject is passed, CreatedBodies stays null and reading CreatedBody then
            // returns null.
            if (subject != null)
            {
                // Each nominal body is wrapped into a script IDocObject.
                CreatedBodies = DocObjectHelper.CreateWrapper(subject);
            }
        } // end Constructor
    } // end ExtrudeFacesResult
}

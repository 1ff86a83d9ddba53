using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Loft command script run
    /// </summary>
    public class LoftResult : CommandResult
    {
        /// <summary>
        /// List of the output bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal LoftResult(bool success, ICollection<IDesignBody>? subject = null)
            : base(success)
        {
            // A null subject leaves CreatedBodies null; an empty collection is kept as it is.
            if (subject != null)
            {
                // The collection is stored as passed, without wrapping.
                CreatedBodies = subject;
            }
        } // end Constructor
    } // end LoftResult
}

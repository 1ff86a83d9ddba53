using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Split Body Command script run
    /// </summary>
    public class SplitBodyResult : CommandResult
    {
        /// <summary>
        /// List of the output bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal SplitBodyResult(bool success, ICollection<IDesignBody>? subject = null)
            : base(success)
        {
            // A null subject leaves CreatedBodies null, so a failed split gives null rather than
            // an empty list.
            if (subject != null)
            {
                // The passed collection is stored by reference, without wrapping.
                CreatedBodies = subject;
            }
        } // end Constructor
    } // end SplitBodyResult
}

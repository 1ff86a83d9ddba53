using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Extract Enclosure command script run.
    /// </summary>
    public class EnclosureResult : CommandResult
    {
        /// <summary>
        /// List of created bodies
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal EnclosureResult(bool success, ICollection<IDesignBody>? subject = null)
            : base(success)
        {
            // A null subject leaves CreatedBodies null, so scripts must check for null before
            // enumerating.
            if (subject != null)
            {
                // The collection is stored as passed, without wrapping.
                CreatedBodies = subject;
            }
        } // end Constructor
    } // end EnclosureResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace

using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the BeamsResult command script Run
    /// </summary>
    public class BeamsResult : CommandResult
    {
        /// <summary>
        /// List of the output beams
        /// Those that have not been subsequently deleted
        /// </summary>
        public ICollection<IBeam> CreatedBeams { get; private set; }

        internal BeamsResult(bool success, ICollection<IBeam>? subject = null)
            : base(success)
        {
            // Without a subject, CreatedBeams stays null, even when success is true.
            if (subject != null)
            {
                // The beams are already script-facing IBeam objects, so they are stored as passed.
                CreatedBeams = subject;
            }
        } // end Constructor
    } // end BeamsResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace

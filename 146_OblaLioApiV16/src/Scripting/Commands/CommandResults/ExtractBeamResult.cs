using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Extract Beam command
    /// </summary>
    public class ExtractBeamResult : CommandResult
    {
        /// <summary>
        /// List of the output wire bodies
        /// Those that have not been subsequently deleted
        /// </summary>
        public ICollection<IBeam> CreatedBeams { get; private set; }

        internal ExtractBeamResult(bool success, ICollection<IBeam>? subject = null)
            : base(success)
        {
            // A null subject leaves CreatedBeams null, even if success is true.
            if (subject != null)
            {
                // The beams are already script-facing IBeam objects and are stored as passed.
                CreatedBeams = subject;
            }
        } // end Constructor
    } // end ExtractBeamResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace

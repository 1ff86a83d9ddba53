using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a beam split. CreatedBeam holds a collection, despite its singular name.
    /// </summary>
    public class BeamSplitsResult : CommandResult
    {
        /// <summary>
        /// List of the output beams
        /// Those that have not been subsequently deleted
        /// </summary>
        public ICollection<IBeam> CreatedBeam { get; private set; }

        internal BeamSplitsResult(bool success, ICollection<IBeam>? subject = null)
            : base(success)
        {
            // Without a subject, CreatedBeam stays null.
            if (subject != null)
            {
                CreatedBeam = subject;
            }
        } // end Constructor
    } // end BeamSplitsResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace

using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the beam splits command.
    ///</summary>
    public class BeamSplitsResult : CommandResult
    {
        /// <summary>
        /// Returns the list of beams created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IBeam> CreatedBeam { get; private set; }

        /// <summary>
        /// Takes the beams directly instead of command info, so GetCreated is never used here. A
        /// null subject leaves CreatedBeam null.
        /// </summary>
        internal BeamSplitsResult(bool success, System.Collections.Generic.ICollection<IBeam> subject = null) : base(success)
        {
            if (subject != null)
            {
                CreatedBeam = subject;
            }
        }

    }
}

using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the beam command.
    ///</summary>
    public class BeamResult : CommandResult
    {


        /// <summary>
        /// Returns the list of beams created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IBeam> CreatedBeams { get; private set; }

        /// <summary>
        /// CreatedBeams stays null when info is null. Otherwise it holds the created objects
        /// filtered to IBeam.
        /// </summary>
        internal BeamResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedBeams = this.GetCreated<IBeam>();
            }
        }
    }
}

using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the extract beam command.
    ///</summary>
    public class ExtractBeamResult : CommandResult
    {
        /// <summary>
        /// Returns the list of beams created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IBeam> CreatedBeams { get; private set; }

        /// <summary>
        /// GetCreated is called with no check on info. CreatedBeams holds only the created objects
        /// of type IBeam.
        /// </summary>
        internal ExtractBeamResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedBeams = this.GetCreated<IBeam>();
        }
    }
}

using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the create midsurface command.
    ///</summary>
    public class MidsurfaceResult : CommandResult
    {
        ///<summary>
        ///Returns the list of midsurface bodies created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedMidsurfaces { get; private set; }

        /// <summary>
        /// GetCreated is called with no check on info. The midsurfaces are the created objects
        /// typed as IDesignBody.
        /// </summary>
        internal MidsurfaceResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedMidsurfaces = this.GetCreated<IDesignBody>();
        }
    }
}

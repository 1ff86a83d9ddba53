using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a split body operation.
    ///</summary>
    public class SplitBodyResult : CommandResult
    {

        /// <summary>
        /// Returns the list of bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// GetCreated is called with no check on info. The body list comes only from what this
        /// result reports as created.
        /// </summary>
        internal SplitBodyResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedBodies = this.GetCreated<IDesignBody>();
        }
    }

}

using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a revolve operation.
    ///</summary>
    public class RevolveCommandResult : CommandResult
    {
        /// <summary>
        /// Returns the list of bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// info defaults to null. In that case CreatedBodies stays null.
        /// </summary>
        public RevolveCommandResult(bool success, ICommandInfo info = null) : base(success, info)
        {
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
			}
        }
    }
}

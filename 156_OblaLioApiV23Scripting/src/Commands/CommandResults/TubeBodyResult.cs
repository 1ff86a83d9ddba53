using System.Collections.Generic;

using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the tube command.
    ///</summary>
    public class TubeBodyResult : CommandResult
    {
        ///<summary>
        ///Returns the list of bodies created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// CreatedBodies stays null when info is null. Otherwise it holds the created objects of
        /// type IDesignBody.
        /// </summary>
        public TubeBodyResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedBodies = this.GetCreated<IDesignBody>();
            }
        }
    }
}

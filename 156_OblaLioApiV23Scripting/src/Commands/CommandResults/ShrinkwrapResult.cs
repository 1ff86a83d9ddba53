using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Tools;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Scripting;
using OblaLio;



namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the shrinkwrap command.
    ///</summary>
    public class ShrinkwrapResult : CommandResult
    {
        ///<summary>
        /// Returns the list of meshes created by the operation
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignMesh> CreatedMeshes { get; private set; }


        /// <summary>
        /// info defaults to null. In that case CreatedMeshes stays null.
        /// </summary>
        internal ShrinkwrapResult(bool success, ICommandInfo info = null) : base(success, info)
        {
            if(info != null)
            {
			   // Only the created objects of type IDesignMesh are kept. Bodies of any other kind
			   // are excluded.
			   CreatedMeshes = this.GetCreated<IDesignMesh>();
            }
        }
    }
}

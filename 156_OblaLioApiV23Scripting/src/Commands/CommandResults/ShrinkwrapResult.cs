using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.DirectModel;
using OblaLio.Tools;
using OblaLio.Tools.ScriptObject;
using OblaLio.Commands.Inference.OdtFeature;
using OblaLio.Geometry;
using OblaLio.Global;
using OblaLio.Global.Drawing;
using OblaLio.Global.Model;
using OblaLio.Global.Settings;
using OblaLio.Drawing;
using OblaLio.Preview;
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

using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a facet thicken operation.
    ///</summary>
    public class FacetThickenResult : CommandResult
    {
        /// <summary>
        /// Returns the list of facet bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        /// <summary>
        /// GetCreated is called whether or not info is null. The list is set from the result of
        /// that call alone.
        /// </summary>
        internal FacetThickenResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedMeshes = this.GetCreated<IDesignMesh>();
        }
    }
}

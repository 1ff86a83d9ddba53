using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of converting to facets, listing all created meshes.
    /// </summary>
    public class FacetConvertResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        internal FacetConvertResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            CreatedMeshes = GetCreated<IDesignMesh>();
        }
    }
}

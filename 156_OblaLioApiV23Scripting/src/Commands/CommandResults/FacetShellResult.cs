using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of shelling facets, listing the created meshes.
    /// </summary>
    public class FacetShellResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        /// <summary>
        /// FacetShellResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal FacetShellResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Filled unconditionally, with no null check on info.
            CreatedMeshes = GetCreated<IDesignMesh>();
        }
    }
}

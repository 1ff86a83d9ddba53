using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of merging facets, with all created meshes plus the first one on its own.
    /// </summary>
    public class FacetMergeResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public IDesignMesh CreatedMesh { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        internal FacetMergeResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Both stay null without command info.
            if ( info != null )
            {
                CreatedMeshes = GetCreated<IDesignMesh>();
                // Depends on the list just filled; null when nothing was created.
                CreatedMesh = CreatedMeshes.FirstOrDefault();
            }
        }
    }
}

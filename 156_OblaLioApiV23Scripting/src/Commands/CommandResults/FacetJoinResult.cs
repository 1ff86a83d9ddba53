using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of joining facets; CreatedBody aliases CreatedMesh.
    /// </summary>
    public class FacetJoinResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public IDesignMesh CreatedMesh { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public IDesignMesh CreatedBody { get { return CreatedMesh; } }

        internal FacetJoinResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Both stay null without command info, and so does the alias.
            if ( info != null )
            {
                CreatedMeshes = GetCreated<IDesignMesh>();
                // Only the first created mesh is kept as the single result; none gives null.
                CreatedMesh = CreatedMeshes.FirstOrDefault();
            }
        }
    }
}

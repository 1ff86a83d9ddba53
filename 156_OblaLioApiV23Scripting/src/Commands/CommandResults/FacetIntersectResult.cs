using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a facet intersection, with all created meshes plus the first one on its own.
    /// </summary>
    public class FacetIntersectResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public IDesignMesh CreatedMesh { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        internal FacetIntersectResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // The list is filled first because the single mesh is taken from it.
            CreatedMeshes = GetCreated<IDesignMesh>();
            // Null when nothing was created.
            CreatedMesh = CreatedMeshes.FirstOrDefault();
        }
    }
}

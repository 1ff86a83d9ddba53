using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a facet remesh: new meshes and the facet regions created with them.
    /// </summary>
    public class FacetRemeshResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get { return CreatedMeshes; } }

        /// <summary>
        /// The IDesignMeshRegion objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMeshRegion> CreatedFacetRegions { get; private set; }

        internal FacetRemeshResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Both lists stay null when there is no command info.
            if ( info != null )
            {
                CreatedMeshes = GetCreated<IDesignMesh>();
                CreatedFacetRegions = GetCreated<IDesignMeshRegion>();
            }
        }
    }
}

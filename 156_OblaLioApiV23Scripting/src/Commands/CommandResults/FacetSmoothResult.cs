using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of smoothing facets: new meshes and their facet regions.
    /// </summary>
    public class FacetSmoothResult : CommandResult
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

        /// <summary>
        /// FacetSmoothResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal FacetSmoothResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Both lists stay null without command info, and so does the CreatedBodies alias.
            if ( info != null )
            {
                CreatedMeshes = GetCreated<IDesignMesh>();
                CreatedFacetRegions = GetCreated<IDesignMeshRegion>();
            }
        }
    }
}

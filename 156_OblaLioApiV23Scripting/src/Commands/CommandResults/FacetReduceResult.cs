using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a facet reduction: new meshes and their facet regions.
    /// </summary>
    public class FacetReduceResult : CommandResult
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
        /// FacetReduceResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal FacetReduceResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Only the mesh list depends on info; the region list below is read even when info is
            // null.
            if ( info != null )
            {
                CreatedMeshes = GetCreated<IDesignMesh>();
            }
            // Outside the null check, so the regions are queried whatever info is.
            CreatedFacetRegions = GetCreated<IDesignMeshRegion>();
        }
    }
}

using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of splitting facets; CreatedBodies aliases CreatedMeshes.
    /// </summary>
    public class FacetSplitResult : CommandResult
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
        /// FacetSplitResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal FacetSplitResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Filled unconditionally, with no null check on info.
            CreatedMeshes = GetCreated<IDesignMesh>();
        }
    }
}

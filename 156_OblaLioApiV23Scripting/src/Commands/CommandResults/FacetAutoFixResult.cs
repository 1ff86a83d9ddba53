using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of an automatic facet fix; ModifiedBodies aliases ModifiedMeshes.
    /// </summary>
    public class FacetAutoFixResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedMeshes { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedBodies { get { return ModifiedMeshes; } }

        internal FacetAutoFixResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Read from the created set even though the property is named as modified.
            ModifiedMeshes = GetCreated<IDesignMesh>();
        }
    }
}

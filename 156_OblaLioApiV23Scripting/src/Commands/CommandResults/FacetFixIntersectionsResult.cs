using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result built from the meshes it was given rather than from command info.
    /// </summary>
    public class FacetFixIntersectionsResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedMeshes { get; private set; }
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedBodies { get { return ModifiedMeshes; } }

        internal FacetFixIntersectionsResult( bool success, ICollection<OblaLio.IMesh> subject = null )
            : base( success )
        {
            // When no meshes are passed, ModifiedMeshes and its alias stay null.
            if ( subject != null )
            {
                // Wraps the core meshes so scripts see them as design meshes.
                ModifiedMeshes = DesignMeshGeneral.Wrap( subject );
            }
        }
    }
}

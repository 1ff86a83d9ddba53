using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of separating facets into meshes, exposed as CreatedBodies.
    /// </summary>
    public class FacetSeparateResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get; private set; }
        /// <summary>
        /// FacetSeparateResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal FacetSeparateResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Without command info CreatedBodies stays null rather than empty.
            if ( info != null )
            {
                CreatedBodies = GetCreated<IDesignMesh>();
            }
        }
    }
}

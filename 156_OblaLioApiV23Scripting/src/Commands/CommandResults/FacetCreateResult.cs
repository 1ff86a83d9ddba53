using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of creating facets, exposing a single created mesh.
    /// </summary>
    public class FacetCreateResult : CommandResult
    {
        /// <summary>
        /// The remeshed IDesignMesh objects that were created by the command.
        /// </summary>
        public IDesignMesh CreatedMesh { get; private set; }

        internal FacetCreateResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Only the first created mesh is kept; none gives null.
            CreatedMesh = GetCreated<IDesignMesh>().FirstOrDefault();
        }
    }
}

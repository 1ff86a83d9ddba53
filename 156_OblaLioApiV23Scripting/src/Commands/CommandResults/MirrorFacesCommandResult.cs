using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of mirroring faces, listing the faces the command created.
    /// </summary>
    public class MirrorFacesCommandResult : CommandResult
    {
        /// <summary>
        /// The faces that were created by the command.
        /// </summary>
        public ICollection<IDesignFace> CreatedFaces { get; private set; }

        /// <summary>
        /// MirrorFacesCommandResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        internal MirrorFacesCommandResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // Without command info CreatedFaces stays null rather than empty.
            if ( info != null )
            {
                CreatedFaces = GetCreated<IDesignFace>();
            }
        }
    }
}

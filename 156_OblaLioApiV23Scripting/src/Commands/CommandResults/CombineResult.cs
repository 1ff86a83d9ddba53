using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a combine, with bodies, curves and edges it created, held as public fields.
    /// </summary>
    public class CombineResult : CommandResult
    {
        /// <summary>
        /// The bodies that were created by the command.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies;

        /// <summary>
        /// The curves that were created by the command.
        /// </summary>
        public ICollection<IDesignCurve> CreatedCurves;

        /// <summary>
        /// The edges that were created by the command.
        /// </summary>
        public ICollection<IDesignEdge> CreatedEdges;

        /// <summary>
        /// CombineResult
        /// </summary>
        /// <param name="success">Execution status.</param>
        /// <param name="info">Command info.</param>
        public CombineResult( bool success, ICommandInfo info )
            : base( success, info )
        {
            // All three fields stay null when there is no command info.
            if ( info != null )
            {
                // Each call filters the same created set by type.
                CreatedBodies = GetCreated<IDesignBody>();
                CreatedCurves = GetCreated<IDesignCurve>();
                CreatedEdges = GetCreated<IDesignEdge>();
            }
        }
    }
}

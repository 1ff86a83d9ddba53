using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the results of running create standard holes.
    /// </summary>
    public class CreateStandardHolesResult : CommandResult
    {
        /// <summary>
        /// the created faces.
        /// </summary>
        public ICollection<IDesignFace> CreatedFaces { get; private set; }

        /// <summary>
        /// the created edges.
        /// </summary>
        public ICollection<IDesignEdge> CreatedEdges { get; private set; }

        /// <summary>
        /// the created holes.
        /// </summary>
        public ICollection<IHole> CreatedHoles { get; private set; }

        /// <summary>
        /// the result of running create standard holes.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public CreateStandardHolesResult(bool success, ICommandInfo info) : base(success, info)
        {
            // These calls are unguarded; a null info throws on the first one. Later calls reuse
            // the cached wrapped objects.
            CreatedHoles = GetCreated<IHole>();
            CreatedFaces = GetCreated<IDesignFace>();
            CreatedEdges = GetCreated<IDesignEdge>();
        }
    }
}

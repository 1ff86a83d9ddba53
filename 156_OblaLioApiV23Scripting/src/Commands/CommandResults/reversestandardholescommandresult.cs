using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the results of a reverse holes command.
    /// </summary>
    public class ReverseStandardHolesCommandResult : CommandResult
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
        /// the result of running the reverse holes command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public ReverseStandardHolesCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
            // These calls are unguarded; a null info throws on the first one. The order does not
            // matter because the cache is shared.
            CreatedEdges = GetCreated<IDesignEdge>();
            CreatedFaces = GetCreated<IDesignFace>();
            CreatedHoles = GetCreated<IHole>();
        }
    }
}

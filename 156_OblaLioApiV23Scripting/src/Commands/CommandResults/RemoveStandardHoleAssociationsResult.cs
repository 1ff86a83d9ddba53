using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the results of a remove associations command.
    /// </summary>
    public class RemoveStandardHoleAssociationsResult : CommandResult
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
        /// the result of a remove associations command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        public RemoveStandardHoleAssociationsResult(bool success, ICommandInfo info) : base(success, info)
        {
            // These calls are unguarded; a null info throws on the first one, and the second read
            // reuses the cache.
            CreatedFaces = GetCreated<IDesignFace>();
            CreatedEdges = GetCreated<IDesignEdge>();
        }
    }
}

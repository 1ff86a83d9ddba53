using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Contains the results of a move command.
    /// </summary>
    public class MoveResult : CommandResult
    {
        /// <summary>
        /// If the command succeeded, the created design bodies are contained in this list.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// The result of running a move command.
        /// </summary>
        /// <param name="success">Indicates if the command succeeded</param>
        /// <param name="info">The command information, if the command succeeded.</param>
        public MoveResult(bool success, ICommandInfo info) : base(success, info)
        {
            // When info is null, CreatedBodies stays null rather than empty, so callers must check
            // for null before enumerating.
            if (info != null)
            {
                // The created bodies are copied into a separate list by the collection helper.
                CreatedBodies = CollectionHelper.ToList(GetCreated<IDesignBody>());
            }
        }
    }
}

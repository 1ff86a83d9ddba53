using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by the check geometry command.
    /// </summary>
    public class CheckGeometryCommandResult : CommandResult
    {
        /// <summary>
        /// Identified geometry issues in the part.
        /// </summary>
        public Dictionary<IDesignBody, IList<Modeler.CheckMessage>> Messages { get; }

        /// <summary>
        /// the result of running a check geometry command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="messages"></param>
        public CheckGeometryCommandResult(bool success, Dictionary<IDesignBody, IList<Modeler.CheckMessage>> messages) : base(success, null)
        {
            // No command info is passed, so only these messages describe the outcome; GetCreated
            // on this result throws.
            Messages = messages;
        }
    }
}

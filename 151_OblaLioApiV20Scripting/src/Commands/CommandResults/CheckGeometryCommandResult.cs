using System.Collections.Generic;

namespace OblaLio.Api.V20.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by the check geometry command (as V23's is written).
    /// </summary>
    public class CheckGeometryCommandResult : CommandResult
    {
        /// <summary>
        /// Identified geometry issues in the part.
        /// </summary>
        public Dictionary<IDesignBody, IList<OblaLio.Api.V20.Scripting.Helpers.CheckMessage>> Messages { get; }

        /// <summary>
        /// the result of running a check geometry command.
        /// </summary>
        public CheckGeometryCommandResult(bool success, Dictionary<IDesignBody, IList<OblaLio.Api.V20.Scripting.Helpers.CheckMessage>> messages) : base(success, null)
        {
            // No command info is passed, so only these messages describe the outcome.
            Messages = messages;
        }
    }
}

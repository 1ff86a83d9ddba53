using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns the results of the Share Prep command.
    /// </summary>
    public class SharePrepResult : CommandResult
    {
        /// <summary>
        /// the newly created design bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal SharePrepResult(bool success, ICommandInfo info) : base(success, info)
        {
            // With no info, CreatedBodies stays null and GetCreated, which would throw, is never
            // called.
            if (info != null)
            {
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}

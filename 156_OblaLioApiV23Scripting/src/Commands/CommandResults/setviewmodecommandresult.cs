using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by the set view mode command.
    /// </summary>
    public class SetViewModeCommandResult : CommandResult
    {
        /// <summary>
        /// The created bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// The created sketches.
        /// </summary>
        public ICollection<IDesignCurve> CreatedSketches { get; private set; }

        /// <summary>
        /// The result of running the set view mode command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        internal SetViewModeCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
            // Both collections are explicitly null whenever info is missing, so callers can tell
            // that case from an empty result.
            CreatedBodies = null;
            CreatedSketches = null;
            if (info != null)
            {
                // The two reads share one cached wrap of the created objects, filtered by type.
                CreatedSketches = GetCreated<IDesignCurve>();
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}

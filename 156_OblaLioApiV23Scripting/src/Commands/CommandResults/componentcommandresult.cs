using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the results of a generic component command.
    /// </summary>
    public class ComponentCommandResult : CommandResult
    {
        /// <summary>
        /// the created components.
        /// </summary>
        public ICollection<IComponent> CreatedComponents { get; private set; }

        /// <summary>
        /// the created bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        /// <summary>
        /// the results of a generic component command.
        /// </summary>
        /// <param name="success"></param>
        /// <param name="info"></param>
        internal ComponentCommandResult(bool success, ICommandInfo info) : base(success, info)
        {
            // Without info both collections stay null; both reads filter the same cached wrapped
            // objects by type.
            if (info != null)
            {
                CreatedComponents = GetCreated<IComponent>();
                CreatedBodies = GetCreated<IDesignBody>();
            }
        }
    }
}

using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the result of running subd smooth command.
    /// </summary>
    public class SubDSmoothResult : CommandResult
    {
        /// <summary>
        /// The created bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal SubDSmoothResult(bool success, ICommandInfo info) : base(success, info)
        {
            // There is no null check here, so a null info makes GetCreated throw an
            // ArgumentException from this constructor.
            CreatedBodies = GetCreated<IDesignBody>();
        }
    }
}

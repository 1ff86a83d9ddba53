using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The results of the Icepak Simplify command.
    /// </summary>
    public class IcepakSimplifyResult : CommandResult
    {
        /// <summary>
        /// the newly created design bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal IcepakSimplifyResult(bool success, ICommandInfo info) : base(success, info)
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

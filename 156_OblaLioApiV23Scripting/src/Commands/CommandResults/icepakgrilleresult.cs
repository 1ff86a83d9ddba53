using System.Collections.Generic;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns the results of the icepak grille command.
    /// </summary>
    public class IcepakGrilleResult : CommandResult
    {
        /// <summary>
        /// the newly created design bodies.
        /// </summary>
        public ICollection<IDesignBody> CreatedBodies { get; private set; }

        internal IcepakGrilleResult(bool success, ICommandInfo info) : base(success, info)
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

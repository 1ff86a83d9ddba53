/*
 * Result of the auto-skin command; it forwards success and info to CommandResult and fills
 * ModifiedBodies from the design bodies that GetCreated reports.
 */
using System.Collections.Generic;

using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class AutoSkinResult : CommandResult
    {
        public ICollection<IDesignBody> ModifiedBodies { get; private set; }

        internal AutoSkinResult(bool success, ICommandInfo info)
            : base(success, info)
        {
            ModifiedBodies = GetCreated<IDesignBody>();
        }
    }
}

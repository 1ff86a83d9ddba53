/*
 * Extends the legacy block base with settable ReplayBlockRun and ReplayBlockRunArgs delegates,
 * script arguments, a command tracker and master smart variables.
 */
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.Scripting_Legacy
{
    public interface IReplayBlock_Legacy : IReplayBlockBase_Legacy
    {
        ReplayBlockRun Def { get; set; }
        ReplayBlockRunArgs DefArgs { get; set; }

        string ScriptArgs { get; }

		ICommandTracker Info { get; }

		ICollection<IMasterSmartVariable> SmartVariables { get; }
    }
}

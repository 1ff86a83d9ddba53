/*
 * Declares the script-facing legacy replay block: its run result, run count, name and description,
 * and a way to run it. SetResult, OnStarted and OnCompleted are marked DoNotShowInScript.
 */
using System.Collections;
using ScriptFoundation.Source;
using InterpreterContracts.Results;
using System.Collections.Generic;

namespace OblaLio.Scripting_Legacy
{
    [ScriptIntellisenseIgnoreOtherMembers]
    public interface IReplayBlockInterface_Legacy : IReplayBlock_Legacy
    {
        IReplayResult_Legacy RunResult { get; }
        int RunCount { get; }
        string Name { get; }

        string Description { get; }

        /// <summary>
        /// args defaults to null, so the block can be run with no argument dictionary.
        /// </summary>
        void RunBlock(IDictionary args = null);
		[ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
		void SetResult(IScriptResult result);
		[ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
		void OnStarted();
		[ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
		void OnCompleted();
    }
}

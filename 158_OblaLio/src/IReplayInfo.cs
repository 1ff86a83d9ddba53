/*
 * Replay state: whether it is active, its smart variables, its result and its script text.
 */
using System.Collections.Generic;
using OblaLio.Scripting_Legacy;

namespace OblaLio {
	public interface IReplayInfo {
		bool IsActive { get; }
		ICollection<IScriptSmartVariable> SmartVariables { get; }
		IReplayResult_Legacy Result { get; }
		string Script { get; }
	}
}

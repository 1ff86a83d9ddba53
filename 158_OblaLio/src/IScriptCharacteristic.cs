/*
 * A weighted characteristic with a type Guid, referenced smart variables and an optional search
 * level, which can back itself up.
 */
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;

namespace OblaLio {
	public interface IScriptCharacteristic : IWeightedCharacteristicIntellisense {
		Guid TypeId { get; }
		IList<ISmartVariable> ReferencedSmartVariables { get; }
		ushort? ReferencedSmartVariableSearchLevel { get; }
		IScriptCharacteristicBackup Backup();
	}
}

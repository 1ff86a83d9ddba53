/*
 * A published script that lists its used parameter names and renames them.
 */
using System;
using System.Collections.Generic;
using InterpreterContracts.Results;


namespace OblaLio {
	public interface IScriptGroup : IPublishedScript, IStoredScript, IDisposable {
                List<string> UsedParameters { get; }
                void RenameParameter(string oldName, string newName);
	}
}

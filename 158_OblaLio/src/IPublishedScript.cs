/*
 * A stored, disposable script bound to a published environment and runnable synchronously or
 * asynchronously.
 */
using InterpreterContracts.Results;
using System;
using System.Threading.Tasks;

namespace OblaLio {
	public interface IPublishedScript : IStoredScript, IDisposable {
		IPublishedScriptEnvironment ScriptEnvironment { get; }

		Task<IScriptResult> RunAsync();
		IScriptResult Run();
	}
}

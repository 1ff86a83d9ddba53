/*
 * A stored script tied to a background environment. It can be serialized, compiled and run,
 * synchronously or asynchronously. It can also generate script or selection code, with each Try
 * method returning the code through an out parameter.
 */
using InterpreterContracts.Results;
using System.Threading.Tasks;
namespace OblaLio {
	public interface IBackgroundScript : IStoredScript {
		IBackgroundScriptEnvironment ScriptEnvironment { get; }

		bool TrySerialize(out string code);
		Task<IScriptResult> RunAsync();
		IScriptResult Run();
		IScriptResult RunNoCommand();
		IScriptError TryCompile();
		bool TryGenerateScript(IScripter scripter, bool doPreScript, out string code);
		bool TryGenerateSelection(ScriptSelectionMode mode, System.Collections.Generic.IList<object> evals, out string code);
	}
}

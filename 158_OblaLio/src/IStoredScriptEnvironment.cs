/*
 * A script environment bound to a stored script and a document editor. It has a console getter, a
 * debugging flag, activation, code updates and an interactive-code check.
 */
using System;
using InterpreterContracts.Results;

namespace OblaLio {
	using OblaLio.Scripting_Legacy;
	using ScriptEditorContracts.ViewModels;
	public interface IStoredScriptEnvironment : IScriptEnvironmentBase {

		bool Debugging { get; }
		IDocumentEditorViewModel DocumentEditor { get; set; }
        Func<IConsoleViewModel> ActiveConsoleGetter { get; set; }

		IStoredScript Script { get; set; }

		void Activate();
		bool ContainsInteractiveCode();
		void UpdateCode( string code );
	}
}

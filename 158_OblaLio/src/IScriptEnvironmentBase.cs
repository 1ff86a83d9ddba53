/*
 * The core of a script environment. It holds the API choice, given as a version number or an
 * IApiContext, plus the assemblies behind it. It also holds the script text, file path, and flags
 * for recording and metadata. It posts warning, error and information messages. It runs a single
 * command, the whole script with or without a command, or a debug run. It also transforms copied,
 * pasted and indented text.
 */
using ScriptFoundation.Source;
using ScriptingContext.Api;
using System;
using System.Reflection;

namespace OblaLio {

	public interface IScriptEnvironmentBase : IDisposable {
        bool TempExecuting { get; set; }
		Guid Id { get; }
        int ApiVersion { get; }
        IApiContext ApiContext { get; }
        Assembly ApiAssembly { get; }
        Assembly ApiScriptingAssembly { get; }

		string FilePath { get; set; }
		bool RecordEnabled { get; set; }
		bool CanUseMetaData { get; set; }

		void ClearOutput();
		void WarningMessage( string message );
		void ErrorMessage( string message );
		void InformationMessage( string message );

		void SetApi( int version );
        void SetApi(IApiContext version);
        /// <summary>
        /// The api argument defaults to null, so callers may omit it.
        /// </summary>
        void CreateNewInterpreter(IApiContext api = null);
        void CreateNewDocument();
		void OnRecord( IScripter scripter );

		void OnEscape();
		string ProcessCopy(string data);
		string ProcessPaste(string data);
		string ProcessIndent(string data);

		string GetScript();
		void SetScript( string script );

    TypeDerivationContracts.Namespace.IDocumentScope ParseScript(string script);

		InterpreterContracts.Results.IScriptResult RunCommand( string command );

		InterpreterContracts.Results.IScriptResult RunScript();

		InterpreterContracts.Results.IScriptResult RunScriptNoCommand();

    /// <summary>
    /// Of the run methods, only DebugScript returns a Task.
    /// </summary>
    System.Threading.Tasks.Task<InterpreterContracts.Results.IScriptResult> DebugScript();

		void LoadScriptObjects();
		void AddScriptObject( IScriptObject obj ); 
	}
}

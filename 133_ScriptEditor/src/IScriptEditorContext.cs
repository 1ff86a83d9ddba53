using System.Collections.Generic;
using System.Reflection;
using OblaLio;

namespace ScriptEditor
{
	/// <summary>
	/// The scripting context the editor works in: its API version and assemblies, its script objects and interpreters, and
	/// what the editor's keys ask of it.
	/// </summary>
	public interface IScriptEditorContext
	{
		int ApiVersion { get; }
		Assembly ApiAssembly { get; }
		Assembly ApiScriptingAssembly { get; }
		IScriptInterpreterManager ScriptInterpreterManager { get; }

		/// <summary>
		/// The script objects by name.
		/// </summary>
		IDictionary<string, IScriptObject> GetScriptObjects();

		/// <summary>
		/// False when the name is refused.
		/// </summary>
		bool RenameScriptObject(IScriptObject obj, string newName);

		string ProcessCopy(string data);
		string ProcessPaste(string data);
		void InsertProjectionMatrix();
		void RecordSelectionValidation();
		void ScriptAbort();
	}
}

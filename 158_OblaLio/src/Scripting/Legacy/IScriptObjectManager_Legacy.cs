using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	/// <summary>
	/// The legacy script objects of a script document: loaded, renamed when their names are taken, and found in a script.
	/// </summary>
	public interface IScriptObjectManager_Legacy
	{
		Dictionary<string, IScriptObject_Legacy> ScriptObjects { get; }

		bool LoadInternalSmartVariable(IInternalSmartVariable_Legacy var);

		bool LoadInternalSmartVariables(ICollection<IInternalSmartVariable_Legacy> objs);

		bool NamesFree(ICollection<IScriptObject_Legacy> objs);

		void LoadObjectsWithRename(ICollection<IScriptObject_Legacy> objs, ref string script);

		ICollection<IScriptObject_Legacy> GetUsedScriptObjects(string script);
	}
}

/*
 * Declares what a script API hands to the script context: its initializer assembly, search paths,
 * assemblies, initialize script, document and console headers, and a physics deletion call.
 */
using System.Collections.Generic;
using System.Reflection;

namespace OblaLio.Scripting
{
	public interface IScriptAPIContextProxy
	{
		Assembly InitializerAssembly { get; }
		ICollection<string> GetSearchPaths();
		ICollection<Assembly> GetAssemblies();
		string GetInitializeScript();
		string GetDocumentHeader();
		string GetConsoleHeader();
		void DeletePhysics();
	}
}

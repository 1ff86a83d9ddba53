using System;
using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// A Python module the editor knows of, with its functions, variables and inner modules.
	/// </summary>
	public interface IModule
	{
		/// <summary>
		/// The module's name; null for an unnamed module.
		/// </summary>
		string Name { get; }

		IEnumerable<IFunction> Functions { get; }

		/// <summary>
		/// The module's variables, keyed by name.
		/// </summary>
		IDictionary<string, object> Variables { get; }

		IEnumerable<IModule> Modules { get; }

		/// <summary>
		/// Loads the module's members before they are listed; null when they are known already.
		/// </summary>
		Action CompleteType { get; }
	}
}

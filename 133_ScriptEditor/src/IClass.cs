using System;
using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// A Python class the editor knows of. Calling it constructs it, so it is a function too (its parameters are those of
	/// its constructor).
	/// </summary>
	public interface IClass : IFunction
	{
		/// <summary>
		/// The class's functions (methods and inner classes).
		/// </summary>
		IEnumerable<IFunction> Functions { get; }

		/// <summary>
		/// The names of the class's variables.
		/// </summary>
		IEnumerable<string> Variables { get; }

		/// <summary>
		/// Loads the class's members before they are listed; null when they are known already.
		/// </summary>
		Action CompleteType { get; }
	}
}

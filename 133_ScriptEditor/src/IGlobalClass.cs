using System.Collections.Generic;
using System.Reflection;

namespace ScriptEditor
{
	/// <summary>
	/// A global object of the script's scope whose members are both .NET methods and Python functions.
	/// </summary>
	public interface IGlobalClass
	{
		string Name { get; }

		/// <summary>
		/// The .NET methods, keyed by name.
		/// </summary>
		IDictionary<string, MethodInfo> Methods { get; }

		IEnumerable<IFunction> PyFunctions { get; }

		/// <summary>
		/// The variables, keyed by name.
		/// </summary>
		IDictionary<string, object> Variables { get; }

		/// <summary>
		/// Reads the object's members again; returns the class to list.
		/// </summary>
		IGlobalClass Update();
	}
}

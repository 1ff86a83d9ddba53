using System;
using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// A .NET namespace reached from a script, with its types and inner namespaces.
	/// </summary>
	public interface INameSpace
	{
		/// <summary>
		/// The namespace's name; null for the global one.
		/// </summary>
		string Name { get; }

		IEnumerable<Type> Types { get; }

		IEnumerable<INameSpace> NameSpaces { get; }
	}
}

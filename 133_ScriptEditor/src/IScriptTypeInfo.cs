using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// What the editor knows of the type of a script expression: the type it is assumed to have and every type it may
	/// be cast to, by display name. The context-sensitive snippets decide from it whether they are offered.
	/// </summary>
	public interface IScriptTypeInfo
	{
		/// <summary>
		/// The type the expression is assumed to have (a <see cref="System.Type"/> for a CLR type), or null.
		/// </summary>
		object AssumedType { get; }

		/// <summary>
		/// Every type the expression may be cast to, keyed by its display name; null when none is known.
		/// </summary>
		IDictionary<string, object> DerivedTypesAll { get; }
	}
}

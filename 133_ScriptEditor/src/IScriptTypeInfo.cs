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

		/// <summary>
		/// The types of <see cref="DerivedTypesAll"/> a short cast list offers; null when none is known.
		/// </summary>
		IDictionary<string, object> DerivedTypes { get; }

		/// <summary>
		/// The type the user cast the expression to (it overrides <see cref="AssumedType"/>), or null for no cast.
		/// </summary>
		object CastedType { get; set; }

		/// <summary>
		/// The display name of <see cref="CastedType"/>, as the cast is recorded.
		/// </summary>
		string CastedTypeName { get; }

		/// <summary>
		/// What the expression was found to be defined by (an <see cref="IFunction"/> for a call), or null.
		/// </summary>
		object DefiningObject { get; }

		/// <summary>
		/// A copy that can be cast without changing this info.
		/// </summary>
		IScriptTypeInfo CloneTemp();
	}
}

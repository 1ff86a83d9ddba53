using System.Collections.Generic;

namespace ScriptEditor
{
	/// <summary>
	/// A Python function the editor knows of (one written in the script, or a built-in one): what the parameter hint and
	/// the member list show of it.
	/// </summary>
	public interface IFunction
	{
		string Name { get; }

		/// <summary>
		/// The parameter names in order; null or empty when none are known.
		/// </summary>
		ICollection<string> Parameters { get; }

		/// <summary>
		/// True for a function written in the script, false for a built-in one.
		/// </summary>
		bool UserDefined { get; }

		/// <summary>
		/// What a call returns: a <see cref="System.Type"/>, an <see cref="IFunction"/>, an <see cref="IClass"/> or an
		/// <see cref="IGlobalClass"/>; null when unknown.
		/// </summary>
		object ReturnType { get; }

		/// <summary>
		/// The display name of the return type; empty when unknown.
		/// </summary>
		string ReturnTypeName { get; }

		/// <summary>
		/// The function's doc string, or null.
		/// </summary>
		string Doc { get; }
	}
}

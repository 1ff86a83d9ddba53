using System.Reflection;

namespace ScriptEditor
{
	/// <summary>
	/// Finds the documentation of an API member for the member list and the parameter hint.
	/// </summary>
	public interface IDocumentationHelper
	{
		/// <summary>
		/// The member's documentation, or null when it has none.
		/// </summary>
		IScriptComment GetDocumentation(MemberInfo member);
	}
}

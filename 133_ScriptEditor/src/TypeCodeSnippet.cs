/*
 * A snippet literal with no extra behavior, used here for type placeholders.
 */
using ActiproSoftware.SyntaxEditor;

namespace ScriptEditor
{
	public class TypeCodeSnippet : CodeSnippetLiteral
	{
		public TypeCodeSnippet(string id, string @default, string toolTip) : base(id, @default, toolTip) { }
	}
}

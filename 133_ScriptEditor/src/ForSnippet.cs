/*
 * Two Python loop snippets, both titled For. One activates on any IEnumerable and loops over the
 * selection itself. The other activates on IScriptSelection and loops over its Items.
 */
using ActiproSoftware.SyntaxEditor;
using OblaLio;
using OblaLio.Scripting;
using OblaLio.Api.V23.Unsupported;
using System.Collections;

namespace ScriptEditor
{
	public class ForSnippet : ContextSensitiveSnippet
	{
		public ForSnippet() : base("For", "python", "for $item$ in $selected$:\n    $end$")
		{
			Declarations.Add(new CodeSnippetLiteral("item","item", "Item"));
			ActivateType = typeof(IEnumerable);
		}
	}

	public class SelectionSnippet : ContextSensitiveSnippet
	{
		public SelectionSnippet() : base("For", "python", "for $item$ in $selected$.Items:\n    $end$")
		{
			Declarations.Add(new CodeSnippetLiteral("item", "item", "Item"));
			ActivateType = typeof(IScriptSelection);
		}
	}
}

/*
 * Wraps the selected boolean value in an if not block.
 */
namespace ScriptEditor
{
	public class ElseSnippet : ContextSensitiveSnippet
	{
		public ElseSnippet() : base("Else", "python", "if not $selected$:\n    $end$")
		{
			ActivateType = typeof(bool);
		}
	}
}

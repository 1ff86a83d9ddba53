/*
 * Wraps the selected boolean value in an if block.
 */
namespace ScriptEditor
{
	public class IfSnippet : ContextSensitiveSnippet
	{
		public IfSnippet() : base("If", "python", "if $selected$:\n    $end$")
		{
			ActivateType = typeof(bool);
		}
	}
}

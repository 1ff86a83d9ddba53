/*
 * Wraps the selected boolean value as the condition of a while loop.
 */
using OblaLio.Scripting;

namespace ScriptEditor
{
	public class WhileSnippet : ContextSensitiveSnippet
	{
		public WhileSnippet() : base("While", "python", "while $selected$:\n    $end$")
		{
			ActivateType = typeof(bool);
		}
	}
}

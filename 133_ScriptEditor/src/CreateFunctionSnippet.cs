/*
 * Python snippet for a def with name and parameter literals and an indented body where the cursor
 * ends; it sets no activation type.
 */
using ActiproSoftware.SyntaxEditor;
using OblaLio.Scripting;
using System.Text.RegularExpressions;

namespace ScriptEditor
{
	public class CreateFunctionSnippet : ContextSensitiveSnippet
	{
		public CreateFunctionSnippet() : base("CreateFunction", "python", "def $FunctionName$($params$):\n    $end$")
		{
			Declarations.Add(new CodeSnippetLiteral("FunctionName", "FunctionName", "Function Name"));
			Declarations.Add(new CodeSnippetLiteral("params", "params", "Parameter list (e.g. \"edge, length, direction\")"));
			ActivateType = null;
		}

		public override bool IsValid(IScriptTypeInfo info, string line)
		{
            // The line must be blank or a lone identifier: "123" gives no match and is not blank,
            // so it fails, and "1a" matches only "a", so it fails too.
            Match m = Regex.Match(line, @"[_a-zA-Z]\w*");

            if (!m.Success)
            {
                return string.IsNullOrEmpty(line.Trim());
            }

            return line.Trim() == m.Value;
		}
	}
}

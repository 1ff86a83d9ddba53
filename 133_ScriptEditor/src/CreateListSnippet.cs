/*
 * Python snippet that assigns a new generic List, with a name literal, a type placeholder and no
 * activation type.
 */
using ActiproSoftware.SyntaxEditor;
using OblaLio.Scripting;
using System.Text.RegularExpressions;

namespace ScriptEditor
{
	public class CreateListSnippet : ContextSensitiveSnippet
	{
		public CreateListSnippet() : base("CreateList", "python", "$myList$ = List[$type$]()$end$")
		{
			Declarations.Add(new CodeSnippetLiteral("myList", "myList", "List Name"));
			Declarations.Add(new TypeCodeSnippet("type", "type", "List Type"));
			ActivateType = null;
		}

        public override bool IsValid(IScriptTypeInfo info, string line)
		{
            // Accepts a blank line, or a line that is exactly one identifier once trimmed, such as
            // "items".
            Match m = Regex.Match(line, @"[_a-zA-Z]\w*");

            if (!m.Success)
            {
                return string.IsNullOrEmpty(line.Trim());
            }

			return line.Trim() == m.Value;
		}
	}
}

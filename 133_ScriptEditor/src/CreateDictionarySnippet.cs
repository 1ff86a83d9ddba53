/*
 * Python snippet that assigns a new generic Dictionary, with a name literal, two type placeholders
 * and no activation type.
 */
using ActiproSoftware.SyntaxEditor;
using OblaLio.Scripting;
using System.Text.RegularExpressions;

namespace ScriptEditor
{
	public class CreateDictionarySnippet : ContextSensitiveSnippet
	{
		public CreateDictionarySnippet() : base("CreateDictionary", "python", "$myDictionary$ = Dictionary[$keyType$, $valueType$]()$end$")
		{
			Declarations.Add(new CodeSnippetLiteral("myDictionary", "myDictionary", "Dictionary Name"));
			Declarations.Add(new TypeCodeSnippet("keyType", "keyType", "Key Type"));
			Declarations.Add(new TypeCodeSnippet("valueType", "valueType", "Value Type"));
			ActivateType = null;
		}

		public override bool IsValid(IScriptTypeInfo info, string line)
		{
            // Valid only for a blank line or one holding just an identifier: "  foo " trims to the
            // match "foo" and passes, while "foo.bar" matches only "foo" and fails.
            Match m = Regex.Match(line, @"[_a-zA-Z]\w*");

            if (!m.Success)
            {
                return string.IsNullOrEmpty(line.Trim());
            }

            return line.Trim() == m.Value;
        }
    }
}

/*
 * Python isinstance check that repeats the selected expression inside the block, offered only when
 * the type info lists more than one derived type.
 */
using OblaLio.Scripting;

namespace ScriptEditor
{
	public class SafeCastSnippet : ContextSensitiveSnippet
	{
		public SafeCastSnippet() : base("CastCheck", "python", "if isinstance($selected$, $type$):\n    $selected$$end$")
		{
			Declarations.Add(new TypeCodeSnippet("type", "type", "Type"));
			ActivateType = typeof(object);
		}

		public override bool IsValid(IScriptTypeInfo info, string line)
		{
			return info != null && info.DerivedTypesAll != null && info.DerivedTypesAll.Count > 1;
		}
	}
}

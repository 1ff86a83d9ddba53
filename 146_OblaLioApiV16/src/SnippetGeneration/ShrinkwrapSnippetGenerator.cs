/*
 * Assembles a five-line Shrinkwrap script by string concatenation and stores it as the only
 * template in the inherited Snippets member. The script sets the options before the Create call
 * that uses them.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Numeric;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

	public class ShrinkwrapSnippetGenerator : SnippetGenerator
	{
		public new static void BuildSnippets()
		{
			// Lines are joined with explicit \n, so the options object exists before its fields
			// are set.
			string code = string.Empty;
			code += "options = ShrinkwrapOptions()";
			code += "\n";
			// LengthType.Meter is passed explicitly, and MaxSize and MinSize both get 1E-3.
			code += "options.MaxSize = " + ScriptingHelper.GenerateCodeForLength(1E-3, LengthType.Meter);
			code += "\n";
			code += "options.MinSize = " + ScriptingHelper.GenerateCodeForLength(1E-3, LengthType.Meter);
			code += "\n";
			code += "options.KeepOriginal = False";
			code += "\n";
			code += "result = Shrinkwrap.Create(Selection.GetActive(), None, options)";
            Snippets = new List<Snippet>
			{
				new Snippet("Shrink Wrap Bodies", @"Facet\Shrink Wrap", code, "Creates a shrink wrap around a set of bodies")
			};
		}

	}
}

/*
 * Builds one Split Sketch Curve template that splits the active selection at the value 0.5 and
 * assigns it to the inherited Snippets member.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SplitSketchCurveSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // AppendLine leaves a trailing line break after the single script line.
            StringBuilder code = new StringBuilder();
            code.AppendLine("result = SplitSketchCurve.Execute(Selection.GetActive(), 0.5)");
            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Split Sketch Curve", @"Sketch Tools\Split Sketch Curve", code.ToString(), "Splits the selected curve."),
            };
        }
    }
}

/*
 * Builds one Sketch Corner template and assigns it to the inherited Snippets member. Its two curve
 * lines are # placeholders for the user's selections, followed by a Create call that passes 0.5
 * with each curve.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class TrimCornerSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // Both placeholder lines must be filled in before the final line can run. Each
            // AppendLine ends with Environment.NewLine.
            StringBuilder code = new StringBuilder();
            code.AppendLine("curveOne = # Add selection");
            code.AppendLine("curveTwo = # Add selection");
            code.AppendLine("result = SketchCorner.Create(curveOne, 0.5, curveTwo, 0.5)");
            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Sketch Corner", @"Sketch Tools\Sketch Corner", code.ToString(), "Sketches a corner from two curves and trims the remaining curves."),
            };
        }
    }
}

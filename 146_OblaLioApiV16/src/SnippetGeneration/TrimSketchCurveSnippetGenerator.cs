/*
 * Builds one Trim Sketch Curve template and assigns it to the inherited Snippets member. Its
 * script reads the bounds of the first selected item's shape and trims at half their width.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class TrimSketchCurveSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            StringBuilder code = new StringBuilder();
            // The script indexes Items[0], so it needs at least one selected item. For bounds 0 to
            // 4, the value passed is (4 - 0)/2 = 2.
            code.AppendLine("selection = Selection.GetActive()\ninterval = selection.Items[0].Shape.Bounds\nresult = TrimSketchCurve.Execute(selection, (interval.End - interval.Start)/2)");
            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Trim Sketch Curve", @"Sketch Tools\Trim Sketch Curve", code.ToString(), "Trims the selected curve from the center to nearest intersection points."),
            };
        }
    }
}

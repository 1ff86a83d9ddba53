/*
 * Builds one Sketch Ellipse template with a StringBuilder and assigns it to the inherited Snippets
 * member. The centre and the two directions are defined before the Create call that uses them.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.SnippetGeneration;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchEllipseSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // AppendLine adds Environment.NewLine after each line, so this script ends with a line
            // break and uses the platform separator rather than \n.
            StringBuilder code = new StringBuilder();
            code.AppendLine("center = Point.Origin");
            code.AppendLine("majorDir = Direction.DirX");
            code.AppendLine("minorDir = Direction.DirY");
            // The lengths 1E-2 and 5E-3 follow the major and minor directions, in that order.
            code.AppendLine("result = SketchEllipse.Create(center, majorDir, minorDir, " + ScriptingHelper.GenerateCodeForLength(1E-2) + ", " + ScriptingHelper.GenerateCodeForLength(5E-3) + ")");
            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Sketch Ellipse", @"Sketch Tools\Sketch Ellipse", code.ToString(), "Create a sketch of a ellipse."),
            };
        }
    }
}

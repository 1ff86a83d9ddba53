/*
 * Builds a Sketch Line template and assigns it to the inherited Snippets member. Its script fills
 * a list with four points and joins them with SketchLine.CreateChain.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchLineSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // AppendLine ends every line with Environment.NewLine, so the script text ends with a
            // line break.
            StringBuilder code = new StringBuilder();
            code.AppendLine("points = List[Point]()");
            // The four points are (-0.01,-0.01), (0.01,-0.01), (0.01,0.01) and (-0.01,0.01) on z =
            // 0. Taken in order, they go around a square 0.02 on a side.
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, -0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, -0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, 0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, 0.010000000, 0)) + ")");
            code.AppendLine("result = SketchLine.CreateChain(points, True)");

            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Line Chain", @"Sketch Tools\Sketch Line", code.ToString(), "Create a circle of radius 4mm."),
            };
        }
    }
}

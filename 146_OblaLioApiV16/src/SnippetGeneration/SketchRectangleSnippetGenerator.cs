/*
 * Builds a Sketch Rectangle template and assigns it to the inherited Snippets member. Its three
 * corner points are defined on separate lines before the Create call that uses them.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.SnippetGeneration;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchRectangleSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            StringBuilder code = new StringBuilder();
            // The points (-0.01,-0.01), (0.01,-0.01) and (0.01,0.01) are three consecutive corners
            // of a square 0.02 on a side. No fourth point is given.
            code.AppendLine("point1 = " + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, -0.010000000, 0)));
            code.AppendLine("point2 = " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, -0.010000000, 0)));
            code.AppendLine("point3 = " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, 0.010000000, 0)));
            code.AppendLine("result = SketchRectangle.Create(point1, point2, point3)");

            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Sketch Rectangle", @"Sketch Tools\Sketch Rectangle", code.ToString(), "Create a sketch of a rectangle."),
            };
        }
    }
}

/*
 * Builds a Sketch Nurbs template and assigns it to the inherited Snippets member. Its script fills
 * a point list, builds a NURBS curve from those points and sketches the curve.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchNurbsSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            StringBuilder code = new StringBuilder();
            code.AppendLine("points = List[Point]()");
            // The points are the square corners (-0.01,-0.01), (0.01,-0.01), (0.01,0.01) and
            // (-0.01,0.01) on z = 0, taken in order around the square.
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, -0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, -0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, 0.010000000, 0)) + ")");
            code.AppendLine("points.Add(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, 0.010000000, 0)) + ")");
            // The list must be filled before CreateFromKnotPoints reads it, and the curve must
            // exist before SketchNurbs.Create uses it, which fixes the order of these lines.
            code.AppendLine("curve = NurbsCurve.CreateFromKnotPoints(True, points)");
            code.AppendLine("result = SketchNurbs.Create(curve)");

            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Sketch Nurbs", @"Sketch Tools\Sketch Nurbs", code.ToString(), "Create a sketch of a nurbs curve."),
            };
        }
    }
}

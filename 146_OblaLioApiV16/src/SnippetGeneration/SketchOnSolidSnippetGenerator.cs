/*
 * Builds a Sketch on Solid template and assigns it to the inherited Snippets member. Its script
 * pairs four points with the active selection and passes the list of pairs to
 * SketchOnSolid.Create.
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

    public class SketchOnSolidSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            StringBuilder code = new StringBuilder();
            // Each pair makes its own Selection.GetActive() call, so every pair refers to whatever
            // is active when the script runs.
            code.AppendLine("pairs = List[PointDesignObjectPair]()");
            // The points are the square corners (-0.01,-0.01), (0.01,-0.01), (0.01,0.01) and
            // (-0.01,0.01) on z = 0, in order around the square.
            code.AppendLine("pairs.Add(PointDesignObjectPair(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, -0.010000000, 0)) + ", Selection.GetActive()))");
            code.AppendLine("pairs.Add(PointDesignObjectPair(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, -0.010000000, 0)) + ", Selection.GetActive()))");
            code.AppendLine("pairs.Add(PointDesignObjectPair(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(0.010000000, 0.010000000, 0)) + ", Selection.GetActive()))");
            code.AppendLine("pairs.Add(PointDesignObjectPair(" + ScriptingHelper.GenerateCodeForParameter(new Point3D(-0.010000000, 0.010000000, 0)) + ", Selection.GetActive()))");
            code.AppendLine("result = SketchOnSolid.Create(pairs)");

            Snippets = new List<Snippet>
            {
                new Snippet("Sketch on Solid", @"Sketch Tools\Sketch on Solid", code.ToString(), "Creates a sketch on the selected face.")
            };
        }
    }
}

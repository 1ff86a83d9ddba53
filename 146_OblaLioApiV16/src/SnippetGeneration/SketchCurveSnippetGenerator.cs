/*
 * Builds one Sketch Curve template and assigns it to the inherited Snippets member. Its script
 * creates a circle of radius 4E-3 m on the world frame, wraps it in a curve segment and sketches
 * that segment.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchCurveSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Curve", @"Sketch Tools\Sketch Curve", "circle = Circle.Create(Frame.World, " + ScriptingHelper.GenerateCodeForLength(4E-3) + ")\nresult = SketchCurve.Create(CurveSegment.Create(circle))", "Create a circle of radius 4mm."),
            };
        }
    }
}

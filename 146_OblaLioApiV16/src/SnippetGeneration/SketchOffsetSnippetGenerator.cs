/*
 * Builds two Sketch Offset templates for the curves in the active selection and assigns them to
 * the inherited Snippets member: one offsets by a distance, the other offsets through a point.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Geometry;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchOffsetSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The distance of 3E-3 m goes through GenerateCodeForLength. The point is the current
            // sketch plane's frame origin.
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Curve Offset by Distance", @"Sketch Tools\Sketch Offset", "result = SketchOffset.Create(Selection.GetActive(), " + ScriptingHelper.GenerateCodeForLength(3E-3) + ")", "Offset the curves in the active selection by 3mm."),
                new Snippet("Sketch Curve Offset by Point", @"Sketch Tools\Sketch Offset", "result = SketchOffset.Create(Selection.GetActive(), ViewHelper.GetSketchPlane().Frame.Origin)", "Offset the curves in the active selection so they intersect the origin."),
            };
        }
    }
}

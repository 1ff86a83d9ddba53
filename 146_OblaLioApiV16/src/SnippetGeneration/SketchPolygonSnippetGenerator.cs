/*
 * Builds one Sketch Polygon template and assigns it to the inherited Snippets member. Its script
 * creates a six-sided polygon on the world frame with a size of 1E-2 and then sketches it.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchPolygonSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Polygon", @"Sketch Tools\Sketch Polygon", "polygon = Polygon.Create(Frame.World, " + ScriptingHelper.GenerateCodeForLength(1E-2) + ", 6)\nresult = SketchPolygon.Create(polygon)", "Sketch a hexagon at the origin."),
            };
        }
    }
}

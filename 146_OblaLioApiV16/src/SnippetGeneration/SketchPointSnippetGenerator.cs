/*
 * Builds one Sketch Point template at Point.Origin and assigns it to the inherited Snippets
 * member. The script has no numeric values, so no ScriptingHelper call is made.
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

    public class SketchPointSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Point", @"Sketch Tools\Sketch Point", "result = SketchPoint.Create(Point.Origin)", "Create point at the origin."),
            };
        }
    }
}

/*
 * Builds one Sketch Circle template and assigns it to the inherited Snippets member. The circle is
 * centred on the current sketch plane's frame origin, and its radius of 4E-3 m is the 4 mm in the
 * description.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SketchCircleSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch Circle", @"Sketch Tools\Sketch Circle", "result = SketchCircle.Create(ViewHelper.GetSketchPlane().Frame.Origin, " + ScriptingHelper.GenerateCodeForLength(4E-3) + ")", "Create a circle of radius 4mm on the current sketch plane."),
            };
        }
    }
}

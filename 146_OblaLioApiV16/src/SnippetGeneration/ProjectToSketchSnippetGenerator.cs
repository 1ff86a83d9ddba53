/*
 * Builds two Project to Sketch templates that project the active selection and assigns them to the
 * inherited Snippets member; the second projects onto a plane made from a frame at the origin.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class ProjectToSketchSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The second script is two lines joined by \n, which creates the plane before
            // ProjectToSketch.Create reads it.
            Snippets = new List<Snippet>
            {
                new Snippet("Project to Current Plane", @"Sketch Tools\Project to Sketch", "result = ProjectToSketch.Create(Selection.GetActive())", "Projects active selection to the current sketch plane"),
                new Snippet("Project to New Plane", @"Sketch Tools\Project to Sketch", "plane = Plane.Create(Frame.Create(Point.Origin, Direction.DirX))\nresult = ProjectToSketch.Create(Selection.GetActive(), plane)", "Projects active selection to the current sketch plane"),
        };
        }
    }
}

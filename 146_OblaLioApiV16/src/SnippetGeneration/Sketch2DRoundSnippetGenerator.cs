/*
 * Builds two Sketch 2D Round templates and assigns them to the inherited Snippets member. Both
 * round between curves in the active selection: one places the round by a point on the first
 * curve, the other by a fixed radius.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class Sketch2DRoundSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The first script reads Items[0], so it needs at least one selected item. The second
            // writes MM(3) directly rather than calling ScriptingHelper.
            Snippets = new List<Snippet>
            {
                new Snippet("Sketch 2D Round from Point on Curve", @"Sketch Tools\Sketch 2D Round", "selection = Selection.GetActive()\neval = selection.Items[0].MidPoint()\nresult = Sketch2DRound.Create(Selection.GetActive(), eval.Point)", "Sketches a 2D round between two selected curves that intersects the first curve at the mid point."),
                 new Snippet("Sketch 2D Round from Radius", @"Sketch Tools\Sketch 2D Round", "result = Sketch2DRound.Create(Selection.GetActive(), MM(3))", "Sketches a 2D round between two curves in the active selection with a radius of 3mm."),
            };
        }
    }
}

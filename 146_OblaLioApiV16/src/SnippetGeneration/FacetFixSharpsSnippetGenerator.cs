/*
 * Provides three sharp-corner snippets for faceted bodies. Two are titled Find and Fix:
 * FacetFixSharps.FindAndFix with no argument works on all visible bodies, and with the active
 * selection it works on a list. The third is a step-by-step command object.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetFixSharpsSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The command script runs in order: build from the selection, find areas, exclude the
            // first one through Selection.Create, then Fix. The [0] index needs at least one area.
            Snippets = new List<Snippet>
                {
                    new Snippet("Find and Fix", @"Facet\Fix Sharps", "result = FacetFixSharps.FindAndFix()", "Finds and fixes sharp corners and edges in all visible faceted bodies"),
                    new Snippet("Find and Fix", @"Facet\Fix Sharps", "result = FacetFixSharps.FindAndFix(Selection.GetActive())", "Finds and fixes sharp corners and edges in a list of faceted bodies"),
                    new Snippet("Fix Object", @"Facet\Fix Sharps", 
                                "command = FacetFixSharps(Selection.GetActive())\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(Selection.Create(problemAreas[0].DocObjects))\nresult = command.Fix()\n", 
                                "Uses a multi-step fix object to find and fix sharp corners and edges"),
                };
        }
    }
}

/*
 * Provides three hole-fixing snippets for faceted bodies. Two share the title Find and Fix and
 * differ only in the argument: with none, FindAndFix covers all visible bodies, and with the
 * active selection it works on that list. The third uses a FacetFixHoles command object.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetFixHolesSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The Fix Object script wraps the first area's DocObjects in Selection.Create,
            // excludes it, and then calls Fix. It therefore needs at least one area from
            // FindProblemAreas.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix", @"Facet\Fix Holes", "result = FacetFixHoles.FindAndFix()", "Finds and fixes holes in all visible faceted bodies"),
                    new Snippet("Find and Fix", @"Facet\Fix Holes", "result = FacetFixHoles.FindAndFix(Selection.GetActive())", "Finds and fixes holes in a list of faceted bodies"),
                    new Snippet("Fix Object", @"Facet\Fix Holes", 
                                "command = FacetFixHoles(Selection.GetActive())\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(Selection.Create(problemAreas[0].DocObjects))\nresult = command.Fix()\n", 
                                "Uses a multi-step fix object to find and fix holes"),
                };
        }
    }
}

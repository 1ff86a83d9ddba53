/*
 * Provides three over-connection snippets for faceted bodies. Two are both titled Find and Fix:
 * FacetFixOverConnections.FindAndFix with no argument covers all visible bodies, and with the
 * active selection it covers that list. The third drives a command object through
 * FindProblemAreas, ExcludeProblemArea and Fix.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetFixOverConnectionsSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The duplicate titles are told apart only by script and description. The Fix Object
            // script converts problemAreas[0].DocObjects into a selection before excluding it, so
            // it needs at least one problem area to be found.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix", @"Facet\Fix Over-Connections", "result = FacetFixOverConnections.FindAndFix()", "Finds and fixes overly connected vertices and edges in all visible faceted bodies"),
                    new Snippet("Find and Fix", @"Facet\Fix Over-Connections", "result = FacetFixOverConnections.FindAndFix(Selection.GetActive())", "Finds and fixes  overly connected vertices and edges in a list of faceted bodies"),
                    new Snippet("Fix Object", @"Facet\Fix Over-Connections", 
                                "command = FacetFixOverConnections(Selection.GetActive())\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(Selection.Create(problemAreas[0].DocObjects))\nresult = command.Fix()\n", 
                                "Uses a multi-step fix object to find and fix  overly connected vertices and edges"),
                };
        }
    }
}

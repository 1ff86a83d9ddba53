/*
 * Offers one Facet\Merge snippet whose script passes the active selection to FacetMerge.Create and
 * stores the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetMergeSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Merge Selection", @"Facet\Merge", "result = FacetMerge.Create(Selection.GetActive())", "Merges selected faceted bodies."),
                };
        }
    }
}

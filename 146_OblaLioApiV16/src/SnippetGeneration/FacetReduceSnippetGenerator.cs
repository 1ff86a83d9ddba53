/*
 * Offers one Facet\Reduce snippet whose script calls FacetReduce.Create with no arguments and
 * stores the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetReduceSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Reduce Selection", @"Facet\Reduce", "result = FacetReduce.Create()", "Reduces the selected bodies or facet regions."),
                };
        }
    }
}

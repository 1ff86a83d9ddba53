/*
 * Offers one Facet\Smooth snippet whose script calls FacetSmooth.Create with no arguments and
 * stores the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetSmoothSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Smooth Selection", @"Facet\Smooth", "result = FacetSmooth.Create()", "Smooths the selected bodies or faceted regions."),
                };
        }
    }
}

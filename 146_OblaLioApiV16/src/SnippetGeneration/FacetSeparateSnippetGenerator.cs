/*
 * Offers one Facet\Separate snippet whose script runs FacetSeparate.Create on the active selection
 * and keeps the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetSeparateSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Separate Selection", @"Facet\Separate","result = FacetSeparate.Create(Selection.GetActive())", "Separates selected faceted body."),
                };
        }
    }
}

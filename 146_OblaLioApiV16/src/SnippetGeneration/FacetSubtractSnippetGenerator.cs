/*
 * Offers one Facet\Subtract snippet whose script passes the active selection to
 * FacetSubtract.Create and keeps the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetSubtractSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Subtract Selection", @"Facet\Subtract","result = FacetSubtract.Create(Selection.GetActive())", "Subtracts current selected faceted bodies."),
                };
        }
    }
}

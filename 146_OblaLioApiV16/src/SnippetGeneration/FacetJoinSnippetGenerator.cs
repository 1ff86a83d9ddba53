/*
 * Offers one Facet\Join snippet whose script passes the active selection to FacetJoin.Create and
 * stores what it returns in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetJoinSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Join Selection", @"Facet\Join","result = FacetJoin.Create(Selection.GetActive())", "Joins selected faceted bodies."),
                };
        }
    }
}

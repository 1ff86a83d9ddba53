/*
 * Supplies one snippet whose script passes the active selection to FacetConvert.Create. Its
 * description speaks of converting solid or surface bodies to faceted bodies.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetConvertSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Convert Selection", @"Facet\ Facet Convert", "result = FacetConvert.Create(Selection.GetActive())", "Converts selected solid or surface body to faceted bodies."),
                };
        }
    }
}

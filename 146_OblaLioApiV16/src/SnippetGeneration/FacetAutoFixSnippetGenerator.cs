/*
 * Supplies one Facet\Auto Fix snippet whose script hands the active selection to
 * FacetAutoFix.Execute and stores the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetAutoFixSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The list is rebuilt from scratch on each call.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Fix All", @"Facet\Auto Fix", "result = FacetAutoFix.Execute(Selection.GetActive())", "Automatically detects and fixes problem areas in selected faceted bodies."),
                };
        }
    }
}

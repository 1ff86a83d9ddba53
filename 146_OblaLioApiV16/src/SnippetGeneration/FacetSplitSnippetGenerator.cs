/*
 * Registers one Facet\Split snippet. Its script creates FacetSplitOptions, leaves SplitDatum as a
 * "#select datum here" placeholder for the user to replace, and passes the active selection and
 * options to FacetSplit.Create.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetSplitSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Split Selection by Datum", @"Facet\Split", "options = FacetSplitOptions()\noptions.SplitDatum = #select datum here\nresult = FacetSplit.Create(Selection.GetActive(), options)", "Splits selected faceted bodies."),
                };
        }
    }
}

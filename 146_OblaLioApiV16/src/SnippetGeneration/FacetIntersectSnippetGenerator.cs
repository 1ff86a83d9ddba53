/*
 * Offers one Facet\Intersect snippet whose script runs FacetIntersect.Create on the active
 * selection and keeps the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetIntersectSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Intersect Selection", @"Facet\Intersect","result = FacetIntersect.Create(Selection.GetActive())", "Generates the intersection on selected faceted bodies."),
                };
        }
    }
}

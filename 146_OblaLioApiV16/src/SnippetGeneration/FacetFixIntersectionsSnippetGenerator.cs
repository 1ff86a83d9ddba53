/*
 * Supplies one Find and Fix snippet under Facet\Fix Intersections whose script calls
 * FacetAutoFix.Execute on the active selection and keeps the return value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetFixIntersectionsSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix" , @"Facet\Fix Intersections", "result = FacetAutoFix.Execute(Selection.GetActive())", "Automatically detects and fixes self intersections in selected faceted bodies."),
                }; 
        }
    }
}

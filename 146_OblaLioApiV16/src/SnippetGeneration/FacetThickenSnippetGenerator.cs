/*
 * Offers one Facet\Thicken snippet whose script passes the active selection to MeshThicken.Create
 * and stores what it returns in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetThickenSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Thicken Selection", @"Facet\Thicken", "result = MeshThicken.Create(Selection.GetActive())", "Thickens selected surface mesh to shell."),
                };
        }
    }
}

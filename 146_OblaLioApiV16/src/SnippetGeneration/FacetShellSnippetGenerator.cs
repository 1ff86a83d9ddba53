/*
 * Registers one Facet\Shell snippet. Its script leaves bodies and openFaces as placeholders,
 * because the text after each = is a script comment, so the user fills in both before
 * FacetShell.Create(bodies, openFaces).
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FacetShellSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Shell Selection", @"Facet\Shell", "bodies = #Add Selection Here\nopenFaces = #Add Selection Here\nresult = FacetShell.Create(bodies, openFaces)", "Shells selected bodies with open faces."),
                };
        }
    }
}

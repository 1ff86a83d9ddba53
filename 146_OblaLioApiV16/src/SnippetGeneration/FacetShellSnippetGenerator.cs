using System.Collections.Generic;
using OblaLio.Api.Scripting;
using Snippet = ScriptEditorContracts.Snippet;

namespace OblaLio.Api.V16.SnippetGeneration
{
    /// <exclude />
    public class FacetShellSnippetGenerator : SnippetGenerator
    {
        /// <summary>
        /// Supplies one example whose script leaves the bodies and open faces as placeholders for
        /// the user to fill in.
        /// </summary>
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>
                {
                    new Snippet("Shell Selection", @"Facet\Shell", "bodies = #Add Selection Here\nopenFaces = #Add Selection Here\nresult = FacetShell.Create(bodies, openFaces)", "Shells selected bodies with open faces."),
                };
        }
    }
}

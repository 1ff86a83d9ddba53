/*
 * Offers one snippet, filed under Prepare Tools\Beams\Extract Beam, whose script passes the active
 * selection to ExtractBeam.Execute and keeps what it returns in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class ExtractBeamSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>()
                {
                    new Snippet("Extract Beam", @"Prepare Tools\Beams\Extract Beam", "result = ExtractBeam.Execute(Selection.GetActive())", "Extract beam from selected bodies."),
                };
        }
    }
}

/*
 * Offers one snippet, grouped under Prepare Tools//Replace Faces, whose script passes the active
 * selection to ReplaceFacesWithFace.Execute and keeps the returned value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class ReplaceFacesWithSingleFaceSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            Snippets = new List<Snippet>()
                {
                    new Snippet("Replace Faces", @"Prepare Tools//Replace Faces", "result = ReplaceFacesWithFace.Execute(Selection.GetActive())", "Replaces a list of faces with a single face"),
                };
        }
    }
}

/*
 * Offers one snippet whose script runs Beams.Create on the active selection and stores the return
 * value in result.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class CreateBeamSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The @ verbatim string keeps the backslashes of the grouping path Prepare
            // Tools\Beams\Create Beam literal, with no escaping.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Create Beams", @"Prepare Tools\Beams\Create Beam", "result = Beams.Create(Selection.GetActive())", "Create beams from selected curves using the current profile."),
                };
        }
    }
}

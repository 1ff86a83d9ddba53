/*
 * Registers two Copy-Paste snippets: one hands a script variable named selection to
 * Copy.ToClipboard, the other calls Paste.FromClipboard and reads PastedObjects from what it
 * returns.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class CopySnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // Each Snippet takes, in order, a title, a grouping string, the script source and a
            // description.
            Snippets = new List<Snippet>
                {
                    new Snippet("Copy to clipboard", "Copy-Paste", "Copy.ToClipboard(selection)", "Copies selection to clipboard"),
                    new Snippet("Paste from clipboard", "Copy-Paste", "result = Paste.FromClipboard()\npastedObjects = result.PastedObjects", "Pastes from the clipboard")
                };
        }
    }
}

/*
 * Offers one Volume Extract snippet whose script reads both the active and the secondary
 * selection, passes them to VolumeExtract.Create, and prints each entry of result.CreatedVolumes.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class VolumeExtractSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The \t before print makes that line the body of the for loop. Without it the
            // script's indentation would break and the loop would have no body.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Create Volume Extract", @"Prepare Tools//Volume Extract", "selection = Selection.GetActive()\nsecondarySelection = Selection.GetActiveSecondary()\nresult = VolumeExtract.Create(selection, secondarySelection)\n\nfor volume in result.CreatedVolumes:\n\tprint volume", "Create volume extract based on selection"),
                };
        }
    }
}

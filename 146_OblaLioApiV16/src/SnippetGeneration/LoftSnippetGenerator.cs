/*
 * Offers two Loft Tool snippets. Each sets ExtrudeType.Add on a new LoftOptions and calls
 * Loft.Create with the active selection, a second argument and the options.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class LoftSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The second argument of Loft.Create is None in the plain loft. In the other snippet
            // it is guideCurveSelection, whose assignment is a comment placeholder the user must
            // replace with real guide curves.
            Snippets = new List<Snippet>
                {
                    new Snippet("Create Loft", "Loft Tool", "options = LoftOptions()\noptions.ExtrudeType = ExtrudeType.Add\nresult = Loft.Create(Selection.GetActive(), None, options)", "Create a loft between selected objects."),
                    new Snippet("Create Loft with Guide Curves", "Loft Tool", "guideCurveSelection = #Add guide curves as selection\noptions = LoftOptions()\noptions.ExtrudeType = ExtrudeType.Add\nresult = Loft.Create(Selection.GetActive(), guideCurveSelection, options)", "Creates a loft between selected objects based on guide curves."),
                };
        }
    }
}

/*
 * Fills the inherited Snippets list with script editor entries for creating selections by id, name
 * or group and for making a group from a selection's items.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SelectionSnippetGenerator : OblaLio.Api.Scripting.SnippetGenerator
    {
        public static void BuildSnippets()
        {
            // Assigning a new list replaces whatever Snippets held before rather than appending to
            // it.
            Snippets = new List<Snippet>
            {
                new Snippet("Create by ids", "Selection", "sel = Selection.CreateByIds('0:00')", "Creates a selection from id's"),
                new Snippet("Create by names", "Selection", "sel = Selection.CreateByNames('name')", "Creates a selection from id's"),
                new Snippet("Create by groups", "Selection", "sel = Selection.CreateByGroups('group')", "Creates a selection from id's"),
                new Snippet("Create a group", "Selection\\Groups", "Group.Create(GetRootPart(), 'group', sel.Items)", "Creates a group based on list of DocObjects"),
            };
        }
    }
}

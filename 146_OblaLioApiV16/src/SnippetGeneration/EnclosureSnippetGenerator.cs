/*
 * Provides two enclosure snippets, each setting EnclosureType and a CushionProportion of 0.25 on a
 * fresh EnclosureOptions. The box script calls Enclosure.Create in one step. The cylinder script
 * builds an Enclosure command, edits it, and then calls Execute.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class EnclosureSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // In the cylinder script the edit sits between building the command and Execute. It
            // multiplies the command's own EnclosureCushion.Radius by 1.5, so a computed radius of
            // 10 becomes 15, the 50% increase the description states.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Create Enclosure - Box", @"Prepare Tools\Enclosure", 
                                "options = EnclosureOptions()\noptions.EnclosureType = EnclosureType.Box\noptions.CushionProportion = 0.25\nresult = Enclosure.Create(Selection.GetActive(), options)", 
                                "Create box enclosure with 25% cushion around selection."
                                ),
                    new Snippet("Create Enclosure - Cylinder With Custom Radius", @"Prepare Tools\Enclosure", 
                                "options = EnclosureOptions()\noptions.EnclosureType = EnclosureType.Cylinder\noptions.CushionProportion = 0.25\ncommand = Enclosure(Selection.GetActive(), options)\ncommand.EnclosureCushion.Radius = command.EnclosureCushion.Radius * 1.5\nresult = command.Execute()", 
                                "Create a cylinder enclosure with a custom 50% larger radius cushion around selection."
                                ),
                };
        }
    }
}

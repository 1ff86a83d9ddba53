/*
 * Builds two Power Selection body templates and assigns them to the inherited Snippets member: one
 * searches by a fixed volume, the other uses the active selection as a seed.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class PowerSelectionBodySnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The script cubes the generated length with **3 to form a volume. 2E-2 m is 20 mm,
            // and 20 cubed gives the 8000 mm^3 in the description.
            Snippets = new List<Snippet>
            {
                new Snippet("Body Volume - By Value", @"Power Selection//Bodies", "pSel = PowerSelection.Bodies.ByVolume(" + ScriptingHelper.GenerateCodeForLength(2E-2) + "**3, None, SearchCriteria.SizeComparison.SmallerOrEqual)", "Searches all bodies for bodies of volume smaller or equal to 8000 mm^3."),
                new Snippet("Body with Color - By Seed", @"Power Selection//Bodies", "pSel = PowerSelection.Bodies.ByColor(Selection.GetActive(), None)", "Given seed body (active selection), search all bodies with the same color."),
            };
        }
    }
}

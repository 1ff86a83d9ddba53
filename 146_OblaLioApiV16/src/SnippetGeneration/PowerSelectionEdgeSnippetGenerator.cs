/*
 * Builds two Power Selection edge templates and assigns them to the inherited Snippets member: a
 * search by a fixed length, and a search by the length and direction of a seed edge.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class PowerSelectionEdgeSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // Both scripts pass None as the second argument and compare with LargerOrEqual. The
            // by-value length of 2E-2 m is the 20 mm named in its description.
            Snippets = new List<Snippet>
            {
                new Snippet("Edge Length - By Value", @"Power Selection//Edges", "pSel = PowerSelection.Edges.ByLength(" + ScriptingHelper.GenerateCodeForLength(2E-2) + ", None, SearchCriteria.SizeComparison.LargerOrEqual)", "Searches all bodies for edges larger than or equal to MM(20)"),
                new Snippet("Edge Length and Direction - By Seed", @"Power Selection//Edges", "pSel = PowerSelection.Edges.ByLengthAndDirection(Selection.GetActive(), None, SearchCriteria.SizeComparison.LargerOrEqual)", "Given seed edge (active selection), search all bodies for edges of equal length and direction"),
            };
        }
    }
}

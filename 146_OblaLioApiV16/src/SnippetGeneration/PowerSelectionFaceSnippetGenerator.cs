/*
 * Builds two Power Selection face templates and assigns them to the inherited Snippets member. One
 * matches faces up to a fixed area; the other matches round faces against the radius of a seed
 * face.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class PowerSelectionFaceSnippetGenerator : SnippetGenerator
    {
        /// <summary>
        /// A square metre holds 1,000,000 mm^2, so 4E-04 m^2 equals the 400 mm^2 bound in the first
        /// description. Both scripts compare with SmallerOrEqual.
        /// </summary>
        public new static void BuildSnippets()
        {            
            // 4E-04 is passed to the area helper, GenerateCodeForLength2, rather than the length
            // helper.
            Snippets = new List<Snippet>
            {
                new Snippet("Face Area - By Value", @"Power Selection//Faces", "pSel = PowerSelection.Faces.ByArea(" + ScriptingHelper.GenerateCodeForLength2(4E-04) + ", None, SearchCriteria.SizeComparison.SmallerOrEqual)", "Searches all bodies for faces of area smaller or equal to 400 mm^2"),
                new Snippet("Face Round with Radius - By Seed", @"Power Selection//Faces", "pSel = PowerSelection.Faces.ByRoundRadius(Selection.GetActive(), None, SearchCriteria.SizeComparison.SmallerOrEqual)", "Given seed Face (active selection), search all bodies for round faces of equal or smaller radii"),
            };
        }
    }
}

/*
 * Builds three midsurface snippets into a local list and assigns it to Snippets once all three are
 * added. Two scripts build a Midsurface command and add face pairs before Execute: one from
 * matching offset faces, one from a distance range. The third converts surfaces with a given
 * thickness and then reads and changes it.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class MidsurfaceSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The local list is assigned to the shared Snippets member only at the end, so the
            // member never holds a partly filled list.
            List<Snippet> snippets = new List<Snippet>();

            // AddMatchingFacePairs works from the active selection. The embedded script comment
            // says that selection should be one pair of offset faces.
            snippets.Add(new Snippet("Create Midsurface - Automatic Offset", @"Prepare Tools\Midsurface",
                    "command = Midsurface()\n" +
                    "command.AddMatchingFacePairs(Selection.GetActive()) # Active selection should be a single pair of offset faces\n" +
                    "result = command.Execute()",
                    "Creates Midsurfaces using the offset of the selected faces."
            ));

            // The $ interpolation calls GenerateCodeForLength when BuildSnippets runs, so
            // minDistance and maxDistance hold generated script text for the model length 0.02,
            // not a fixed literal.
            snippets.Add(new Snippet("Create Midsurface - Manual Offset", @"Prepare Tools\Midsurface",
                    $"minDistance = {ScriptingHelper.GenerateCodeForLength(0.02, OblaLio.Numeric.LengthType.Model)}\n" +
                    $"maxDistance = {ScriptingHelper.GenerateCodeForLength(0.02, OblaLio.Numeric.LengthType.Model)}\n" +
                    "command = Midsurface()\n" +
                    "command.AddFacePairsByRange(Selection.GetActive(), minDistance, maxDistance) # Active selection must contain at least one body\n" +
                    "result = command.Execute()",
                    "Creates Midsurfaces using manually defined offset and seed face."
            ));

            // The script converts with MM(10), prints the thickness, sets it to MM(20) and prints
            // it again. Every step indexes CreatedMidsurfaces[0], so Convert must create at least
            // one midsurface.
            snippets.Add(new Snippet("Convert Surface to Midsurface", @"Prepare Tools\Midsurface",
                    "result = Midsurface.Convert(Selection.GetActive(), MM(10))\n" +
                    "print result.CreatedMidsurfaces[0].MidSurface.GetThickness()\n" +
                    "result.CreatedMidsurfaces[0].MidSurface.SetThickness(MM(20))\n" +
                    "print result.CreatedMidsurfaces[0].MidSurface.GetThickness()\n",
                    "Creates Midsurfaces using manually defined offset and seed face."
            ));

            Snippets = snippets;
        }
    }
}

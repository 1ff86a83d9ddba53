/*
 * Offers one Split Round snippet. Its script stores the active selection in edge and calls
 * SplitRound.Execute with it, a point and the number 0.6.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class SplitRoundsSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The point is the origin, turned into script text by GenerateCodeForParameter when
            // the snippet is built. The concatenation supplies the space after "edge," and the
            // script text ", 0.6)" closes the call.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Split Round", @"Prepare Tools\Split Round", "edge = Selection.GetActive()\n" + 
                    "result = SplitRound.Execute(edge," + OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForParameter(new OblaLio.Geometry.Point3D(0, 0, 0)) + ", 0.6)", "Splits and partially removes a round from the selected edge."),
                };
        }
    }
}

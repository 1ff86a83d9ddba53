/*
 * Registers three extend-surfaces snippets. One is a single FindAndFix call driven by an options
 * Distance, one is FixSpecific on the active selection, and one is a command that finds problem
 * areas, excludes one and then fixes. The distance text in the first and third scripts is
 * generated when BuildSnippets runs, not written into the string.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class ExtendableSurfacesSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // GenerateCodeForLength turns the model length 0.003 into script source, which is
            // spliced after "options.Distance = ". The Fix Object script sets
            // problemAreas[0].Excluded before command.Fix(), so it needs FindProblemAreas to
            // return at least one area.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix", @"Prepare Tools\Extend Surfaces", 
                        "options = FixExtendableSurfacesOptions()\noptions.Distance = " + OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForLength(0.003, OblaLio.Numeric.LengthType.Model) + "\nresult = FixExtendableSurfaces.FindAndFix(options)", 
                        "Finds and extends surfaces in all visible bodies that are within 3mm apart"),
                    new Snippet("Fix", @"Prepare Tools\Extend Surfaces", "result = FixExtendableSurfaces.FixSpecific(Selection.GetActive())", "Fixes extendable surfaces given as input"),
                    new Snippet("Fix Object", @"Prepare Tools\Extend Surfaces",
                        "options = FixExtendableSurfacesOptions()\noptions.Distance = " + OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForLength(0.003, OblaLio.Numeric.LengthType.Model) + "\ncommand = FixExtendableSurfaces(Selection.GetActive(), options)\nproblemAreas = command.FindProblemAreas()\nproblemAreas[0].Excluded = True\nresult = command.Fix()\n", 
                        "Uses a multi-step fix object to find and extend surfaces"),                
                };
        }
    }
}

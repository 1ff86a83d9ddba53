/*
 * Registers three beam-split snippets under Prepare Tools\Beams\Beam Split. They are
 * FixBeamSplits.FindAndFix with no argument, FixSpecific on the active selection, and a command
 * object that finds, excludes and then fixes problem areas.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FixBeamSplitSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // The command in the third script is built with no arguments, and its steps must run
            // in order: FindProblemAreas, then ExcludeProblemArea, then Fix.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix", @"Prepare Tools\Beams\Beam Split", "result = FixBeamSplits.FindAndFix()", "Finds and splits beam intersections"),
                    new Snippet("Fix", @"Prepare Tools\Beams\Beam Split", "result = FixBeamSplits.FixSpecific(Selection.GetActive())", "Splits beam intersections in input"),
                    new Snippet("Fix Object", @"Prepare Tools\Beams\Beam Split",
                                "command = FixBeamSplits()\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(problem area)\nresult = command.Fix()\n",
                                "Uses a multi-step split beam intersections"),                
                };
        }
    }
}

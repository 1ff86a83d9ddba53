/*
 * Registers three beam-gap snippets under Prepare Tools\Beams\Beam Connections. They are
 * FindAndFix with no argument, FixSpecific on the active selection, and a command-object sequence
 * of FindProblemAreas, ExcludeProblemArea and Fix.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class FixBeamConnectionSnippetGenerator : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // Unlike the facet fix-object scripts, this script builds the FixBeamConnections
            // command with no arguments, so the command is not tied to the active selection.
            Snippets = new List<Snippet>()
                {
                    new Snippet("Find and Fix", @"Prepare Tools\Beams\Beam Connections", "result = FixBeamConnections.FindAndFix()", "Finds and fixes beam gaps"),
                    new Snippet("Fix", @"Prepare Tools\Beams\Beam Connections", "result = FixBeamConnections.FixSpecific(Selection.GetActive())", "Fixes beam gaps given as input"),
                    new Snippet("Fix Object", @"Prepare Tools\Beams\Beam Connections",
                                "command = FixBeamConnections()\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(problem area)\nresult = command.Fix()\n",
                                "Uses a multi-step fix object to find and fix beam gaps"),                
                };
        }
    }
}

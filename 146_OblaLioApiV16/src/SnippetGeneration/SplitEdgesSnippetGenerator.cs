/*
 * Builds three Split Edges repair templates and assigns them to the inherited Snippets member: a
 * one-call find-and-fix, a fix of the active selection, and a step-by-step fix object.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SplitEdgesSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The fix-object script builds FixSplitEdges with no arguments, then finds, excludes
            // and fixes in that order, one step per \n-separated line.
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Split Edges", "result = FixSplitEdges.FindAndFix()", "Finds and fixes split edges"),
                new Snippet("Fix", @"Repair Tools\Split Edges", "result = FixSplitEdges.FixSpecific(Selection.GetActive())", "Fixes split edges given as input"),
                new Snippet("Fix Object", @"Repair Tools\Split Edges", "command = FixSplitEdges()\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(problemArea)\nresult = command.Fix()\n", "Uses a multi-step fix object to find and fix split edges"),
            };
        }
    }
}

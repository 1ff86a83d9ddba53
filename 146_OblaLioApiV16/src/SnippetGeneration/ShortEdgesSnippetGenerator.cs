/*
 * Builds three Short Edges repair templates and assigns them to the inherited Snippets member: a
 * one-call find-and-fix, a fix of the active selection, and a step-by-step fix object.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class ShortEdgesSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The fix-object script runs its steps as \n-separated lines in this order: build the
            // command, find problem areas, exclude one, then Fix. The text ends with a trailing
            // \n.
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Short Edges", "result = FixShortEdges.FindAndFix()", "Finds and fixes short edges"),
                new Snippet("Fix", @"Repair Tools\Short Edges", "result = ShortEdges.FixSpecific(Selection.GetActive())", "Fixes short edges given as input"),
                new Snippet("Fix Object", @"Repair Tools\Short Edges", "command = ShortEdges(selectionOfBodies)\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(problem area)\nresult = command.Fix()\n", "Uses a multi-step fix object to find and fix short edges"),
            };
        }
    }
}

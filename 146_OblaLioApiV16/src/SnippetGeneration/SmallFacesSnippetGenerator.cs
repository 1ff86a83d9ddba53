/*
 * Builds three Small Faces repair templates and assigns them to the inherited Snippets member: a
 * one-call find-and-fix, a fix of the active selection, and a fix object used step by step.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class SmallFacesSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The fix-object script runs as \n-separated lines in this order: find problem areas,
            // exclude one, then Fix. It ends with a trailing \n.
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Small Faces", "result = FixSmallFaces.FindAndFix()", "Finds and fixes small faces"),
                new Snippet("Fix", @"Repair Tools\Small Faces", "result = FixSmallFaces.FixSpecific(Selection.GetActive())", "Fixes small faces given as input"),
                new Snippet("Fix Object", @"Repair Tools\Small Faces", "command = FixSmallFaces()\nproblemAreas = command.FindProblemAreas()\ncommand.ExcludeProblemArea(problem area)\nresult = command.Fix()\n", "Uses a multi-step fix object to find and fix duplicate faces"),
            };
        }
    }
}

/*
 * Builds two Stitch Faces templates and assigns them to the inherited Snippets member: a one-call
 * find-and-fix, and a step-by-step command on the active selection.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class StitchSnippetGenerator : SnippetGenerator
    {
        public new static void BuildSnippets()
        {
            // The second script indexes problemAreas[0], so it needs at least one problem area
            // before it marks that area excluded and calls Fix.
            Snippets = new List<Snippet>
            {
                new Snippet("Find and Fix", @"Repair Tools\Stitch Faces", "result = StitchFaces.FindAndFix()", "Find and stitch all bodies"),
                new Snippet("Fix Specific", @"Repair Tools\Stitch Faces", "command = StitchFaces(Selection.GetActive())\nproblemAreas = command.FindProblemAreas()\nproblemAreas[0].Excluded = True\nresult = command.Fix()", "Find and stitch bodies in selection."),
            };
        }
    }
}

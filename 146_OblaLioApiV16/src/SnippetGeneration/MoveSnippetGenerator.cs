/*
 * Builds three Move Tool script templates and assigns them as a new list to the Snippets member
 * inherited from SnippetGenerator. Lengths pass through ScriptingHelper.GenerateCodeForLength, so
 * the literal in the script follows that helper's formatting. None of these generators declares
 * its own Snippets, so each call replaces what the last generator stored.
 */
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    public class MoveSnippetGenerator : SnippetGenerator
    {
        /// <summary>
        /// Declared with new, so it hides the base method: a call through SnippetGenerator runs the
        /// base BuildSnippets, and this one runs only when called on this class.
        /// </summary>
        public new static void BuildSnippets()
        {
            Snippets = new List<Snippet>
            {
                new Snippet("Move", "Move Tool", "Move.Execute(Selection.GetActive(), Frame.World, TransformType.TranslateX, " + ScriptingHelper.GenerateCodeForLength(5E-3) + ", MoveOptions())", "Move selected object along X axis 5 mm."),
                new Snippet("Move UpTo", "Move Tool", "selection = Selection.GetActive()\nupToSelection = #enter up-to selection here\nlocalSystem = Move.CreateFrame(selection)\noptions = MoveOptions()\nresult = Move.Upto(selection, upToSelection, localSystem, options)", "Moves the selected object up-to another object."),
                new Snippet("Move Along Trajectory", "Move Tool", "selection = Selection.GetActive()\ntrajectory = # enter selection object here\nresult = Move.AlongTrajectory(selection, trajectory, " + ScriptingHelper.GenerateCodeForLength(1E-2) + ", MoveOptions())", "Moves the selected object along a give trajectory 10 mm.")
            };
        }
    }
}

/*
 * Registers three script-editor snippets for missing faces under one menu path: a one-call
 * find-and-fix, a fix on the active selection, and a multi-step command object that excludes a
 * problem area before fixing.
 */
#pragma warning disable 108

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class MissingFacesSnippetGenerator : OblaLio.Api.Scripting.SnippetGenerator
  {
    public static void BuildSnippets()
    {
      // Assigns a new list to the shared Snippets property instead of adding to an existing
      // collection.
      OblaLio.Api.Scripting.SnippetGenerator.Snippets = (System.Collections.Generic.ICollection<ScriptEditorContracts.Snippet>) new System.Collections.Generic.List<ScriptEditorContracts.Snippet>()
      {
        new ScriptEditorContracts.Snippet("Find and Fix", "Repair Tools\\Missing Faces", "result = FixMissingFaces.FindAndFix()", "Finds and fixes missing faces"),
        new ScriptEditorContracts.Snippet("Fix", "Repair Tools\\Missing Faces", "result = FixMissingFaces.FixSpecific(Selection.GetActive())", "Fixes missing faces given as input"),
        new ScriptEditorContracts.Snippet("Fix Object", "Repair Tools\\Missing Faces", "command = FixMissingFaces()\n" +
"problemAreas = command.FindProblemAreas()\n" +
"command.ExcludeProblemArea(problemArea)\n" +
"result = command.Fix()\n", "Uses a multi-step fix object to find and fix missing faces"),
        
      };
    }
  }
}

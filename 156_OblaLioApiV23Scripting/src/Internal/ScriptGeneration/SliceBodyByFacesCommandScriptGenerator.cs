/*
 * Records slicing bodies by faces. GeneratePreScript stores the assignments of the target bodies
 * to selection and the tool faces to toolFaces. GenerateScript appends a SplitBody.ByCutter call
 * that passes the extend-surfaces flag and an optional object name.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SliceBodyByFacesCommandScriptGenerator : ScriptGenerator<SliceBodyByFacesCommandInitializer>
  {
    /// <summary>
    /// Holds the selection lines written by GeneratePreScript, and stays null until that method
    /// runs.
    /// </summary>
    private string selectionString = null;

    public override void GeneratePreScript(SliceBodyByFacesCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();
      scriptBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies)));

      CollectionHelper.AddUnique(new List<IEvaluation>(initializer.ToolNomFaces), initializer.ToolNomFaces);

      scriptBuilder.AppendLine(string.Format("toolFaces = {0}", ScriptingHelper.GenerateSelection(initializer.ToolNomFaces)));  

      this.selectionString = scriptBuilder.ToString();
    }

    public override string GenerateScript(SliceBodyByFacesCommandInitializer initializer)
    {
      // Starts from the stored lines, or from empty text if GeneratePreScript has not run.
      var scriptBuilder = new StringBuilder(this.selectionString ?? string.Empty);

      var cmdInfo = ((EvalTrackerCommandInitializer) initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      // ExtendSurfaces is formatted by .NET as True or False. Unlike the other lines, AppendFormat
      // adds no line break after the call.
      scriptBuilder.AppendFormat("result = SplitBody.ByCutter(selection, toolFaces, {0}{1})",
        initializer.ExtendSurfaces, newObjectNameParams);

      return scriptBuilder.ToString();
    }
  }
}

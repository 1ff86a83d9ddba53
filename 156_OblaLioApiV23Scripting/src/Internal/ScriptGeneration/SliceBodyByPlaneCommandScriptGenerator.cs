/*
 * Records slicing bodies by a plane. GeneratePreScript stores the selection assignment and, for a
 * plane that is a persistent evaluation, a plane assignment. GenerateScript then passes either the
 * plane variable or the plane written inline as parameter code.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SliceBodyByPlaneCommandScriptGenerator : ScriptGenerator<SliceBodyByPlaneCommandInitializer>
  {
    private string selectionString = null;

    /// <summary>
    /// Cleared on each GeneratePreScript call, so a plane from an earlier command is not reused.
    /// </summary>
    private string planeString = null;

    public override void GeneratePreScript(SliceBodyByPlaneCommandInitializer initializer)
    {
      this.selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies));
      this.planeString = null;

      // A null plane evaluation, or one that is TransientGeometryBase, gets no plane variable. The
      // plane is then written inline by GenerateScript.
      if (initializer.PlaneEval != null && !(initializer.PlaneEval is TransientGeometryBase))
        this.planeString = string.Format("plane = {0}", ScriptingHelper.GenerateSelection(ListHelper.List(initializer.PlaneEval)));
    }

    public override string GenerateScript(SliceBodyByPlaneCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();

      // Null only when GeneratePreScript has not run, in which case no selection line is written.
      if (this.selectionString != null)
        scriptBuilder.AppendLine(this.selectionString);

      var cmdInfo = ((EvalTrackerCommandInitializer) initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      if (this.planeString != null)
      {
        scriptBuilder.AppendLine(this.planeString);
        scriptBuilder.AppendLine(string.Format("result = SplitBody.ByCutter(selection, plane{0})",
          newObjectNameParams));
      }
      else
      {
        // With no plane variable, initializer.Plane is rendered directly as parameter code inside
        // the call.
        scriptBuilder.AppendLine(string.Format("result = SplitBody.ByCutter(selection, {0}{1})",
          ScriptingHelper.GenerateCodeForParameter(initializer.Plane), newObjectNameParams));
      }

      return scriptBuilder.ToString();
    }
  }
}

/*
 * Records slicing bodies by datums as a SplitBody.ByCutter call. GeneratePreScript stores the
 * assignments of the target bodies to selection and the datums to datum. GenerateScript appends
 * the cutter call, with an optional object name, after them.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SliceBodyByDatumCommandScriptGenerator : ScriptGenerator<SliceBodyByDatumCommandInitializer>
  {
    /// <summary>
    /// Filled by GeneratePreScript. If it is null, GenerateScript starts from empty text, so
    /// selection and datum are not assigned.
    /// </summary>
    private string selectionString = null;

    public override void GeneratePreScript(SliceBodyByDatumCommandInitializer initializer)
    {
      var scriptBuilder = new StringBuilder();
      scriptBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies)));

      scriptBuilder.AppendLine(string.Format("datum = {0}", ScriptingHelper.GenerateSelection(initializer.ToolDatums)));        

      this.selectionString = scriptBuilder.ToString();
    }

    public override string GenerateScript(SliceBodyByDatumCommandInitializer initializer)
    {
      // The stored selection and datum lines must come first, because the call uses both
      // variables.
      var scriptBuilder = new StringBuilder(this.selectionString ?? string.Empty);

      var cmdInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      var newObjectNameParams = cmdInfo == null ? string.Empty : (", " + cmdInfo.Name);

      scriptBuilder.AppendLine(string.Format("result = SplitBody.ByCutter(selection, datum{0})",
        newObjectNameParams));

      return scriptBuilder.ToString();
    }
  }
}

/*
 * Builds a script for ComputeBlockingMesh.Execute. Each option line is written only when the
 * session records verbosely or the value differs from the case that is skipped.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class ComputeBlockingMeshScriptGenerator : ScriptGenerator<ComputeBlockingMeshCommandInitializer>
  {
    public override string GenerateScript(ComputeBlockingMeshCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = ComputeBlockingMeshOptions()");
      var scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;
      // CreateRegionMesh is written when verbose or true; HandleUndoRegionMesh below is written
      // when verbose or false. So a non-verbose record with false and true emits only the options
      // constructor line.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CreateRegionMesh)
        builder.AppendLine("options.CreateRegionMesh = " + ScriptingHelper.GenerateCodeForBoolean(initializer.CreateRegionMesh));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !initializer.HandleUndoRegionMesh)
        builder.AppendLine("options.HandleUndoRegionMesh = " + ScriptingHelper.GenerateCodeForBoolean(initializer.HandleUndoRegionMesh));

      // The command-info name, when present, follows options in the call.
      builder.AppendLine("blockings = " + initializer.BlockingSelection.GenerateSelection());
      builder.AppendLine("result = ComputeBlockingMesh.Execute(blockings, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}

/*
 * Records the model clean-up that prepares bodies for sharing as script. GeneratePreScript stores
 * a bodySelection line for the initializer's selected bodies. GenerateScript, called after it,
 * writes that line, then a SharePrepOptions block holding only the settings that need stating,
 * then a SharePrep.Execute call.
 */
using System;
using System.Linq;


using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.ModelCleanUpForShareCommandInitializer>;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class ModelCleanUpForShareScriptGenerator : ScriptGenerator
  {
    private string selectionString;

    public override void GeneratePreScript(ModelCleanUpForShareCommandInitializer initializer)
    {
      selectionString = string.Format("bodySelection = {0}\n",
          ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(ModelCleanUpForShareCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();
      script.Append(selectionString);

      ICommandInfo commandInfo = initializer.CommandInfo;
      // The options object is always created and always passed to Execute, even when no setter
      // line follows.
      script.AppendFormat("sharePrepOptions = SharePrepOptions()\n");
      // IntersectBodies is written under the name SeparateOverlaps, and only when it is false or
      // recording is verbose. The three flags below are written only when true or verbose. So
      // outside verbose recording, with IntersectBodies true and the rest false, no setter lines
      // appear.
      if (!initializer.IntersectBodies || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        script.AppendFormat("sharePrepOptions.SeparateOverlaps = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.IntersectBodies, paramName: null));
      if (initializer.RemoveShortEdges || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        script.AppendFormat("sharePrepOptions.RemoveShortEdges = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RemoveShortEdges, paramName: null));
      if (initializer.RemoveSlivers || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        script.AppendFormat("sharePrepOptions.RemoveSlivers = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.RemoveSlivers, paramName: null));
      if (initializer.StitchBodies || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        script.AppendFormat("sharePrepOptions.StitchBodies = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.StitchBodies, paramName: null));
      // Tolerance counts as changed only when it differs from Accuracy.FitTolerance by more than
      // Accuracy.LengthAccuracy, so smaller differences are not recorded.
      if ((Math.Abs(initializer.Tolerance - Accuracy.FitTolerance) > Accuracy.LengthAccuracy) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        script.AppendFormat("sharePrepOptions.Tolerance = {0}\n", ScriptingHelper.GenerateCodeForLength(initializer.Tolerance));

      // The command name, when present, follows the options as the last argument.
      script.AppendFormat("result = SharePrep.Execute(bodySelection, sharePrepOptions{0})\n", commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));
      return script.ToString();
    }
  }
}

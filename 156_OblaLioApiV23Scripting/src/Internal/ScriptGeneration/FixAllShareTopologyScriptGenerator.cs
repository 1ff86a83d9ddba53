/*
 * Records the fix-all share topology command as script. GeneratePreScript turns each excluded area
 * of the initializer into a selection expression kept in a list. GenerateScript needs that list,
 * so it must run afterwards. It writes the options block, then one of three forms: a ShareTopology
 * command object that finds problem areas, excludes each stored area and fixes; a legacy upgrade
 * call; or a single FindAndFix call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllShareCommandInitializer>;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FixAllShareTopologyScriptGenerator : ScriptGenerator
  {
    private List<string> _excludedAreas;

    public override void GeneratePreScript(FixAllShareCommandInitializer initializer)
    {
      // A fresh list on each call keeps areas from an earlier command out of this script.
      _excludedAreas = new List<string>();
      foreach (ICollection<SelectionPoint> points in initializer.ExcludedAreas)
        _excludedAreas.Add(ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(FixAllShareCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();

      string options = GetOptions(initializer.Tolerance, initializer.PreserveInstances);
      if (!string.IsNullOrEmpty(options))
        script.AppendLine(options.Trim());


      ICommandInfo commandInfo = initializer.CommandInfo;
      string text = commandInfo == null ? string.Empty : commandInfo.Name;
      string s = commandInfo == null ? string.Empty : ", " + text;

      // Excluded areas take priority over LegacyDatabase: once any area is recorded, the upgrade
      // call is not written even for a legacy database.
      if (_excludedAreas.Any())
      {
        script.AppendLine(string.Format("command = ShareTopology({0})",
             string.IsNullOrEmpty(options) ? string.Empty : "options"));
        script.AppendLine("problemAreas = command.FindProblemAreas()");

        foreach (string area in _excludedAreas)
          script.AppendLine(string.Format("command.ExcludeProblemArea({0})", area));

        // The command name, when present, is Fix's only argument, so it is passed bare without a
        // leading comma.
        script.AppendLine(string.Format("result = command.Fix({0})", text));
      }
      else if (initializer.LegacyDatabase)
        script.AppendLine(string.Format("result = ShareTopology.UpgradeLegacy({0})", text));
      else
        script.AppendLine(string.IsNullOrEmpty(options)
          ? string.Format("result = ShareTopology.FindAndFix({0})", text)
          : string.Format("result = ShareTopology.FindAndFix(options{0})", s));

      return script.ToString();
    }

    /// <summary>
    /// Unlike the advanced force-share variant, the constructor line is always emitted, so the
    /// result is never empty. The tolerance and PreserveInstances lines appear only when recording
    /// is verbose or a value is off its default, that is, tolerance not equal to
    /// ShareTopologyOptions.DefaultTolerance or PreserveInstances false.
    /// </summary>
    internal static string GetOptions(double distance, bool preserveInstances)
    {
      var script = new System.Text.StringBuilder();
      script.AppendLine(@"options = ShareTopologyOptions()");

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
        !Accuracy.EqualDoubles(distance, ShareTopologyOptions.DefaultTolerance))
        script.AppendLine(@"options.Tolerance = " +
          ScriptingHelper.GenerateCodeForLength(distance));
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
        !preserveInstances)
        script.AppendLine(@"options.PreserveInstances = " +
          ScriptingHelper.GenerateCodeForParameter(preserveInstances, paramName: null));

      return script.ToString().Trim();
    }
  }
}

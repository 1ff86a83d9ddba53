/*
 * Records the fix-all unshare command as script. GeneratePreScript converts each excluded area
 * into a selection expression stored in a list. GenerateScript, called afterwards, writes any
 * options block. It then writes either an Unshare command object that finds problem areas,
 * excludes each stored area and fixes, or a single Unshare.FindAndFix call.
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
using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllUnshareTopologyCommandInitializer>;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FixAllUnshareTopologyScriptGenerator : ScriptGenerator
  {
    private List<string> _excludedAreas;

    public override void GeneratePreScript(FixAllUnshareTopologyCommandInitializer initializer)
    {
      // A fresh list on each call keeps areas from an earlier command out of this script.
      _excludedAreas = new List<string>();
      foreach (ICollection<SelectionPoint> points in initializer.ExcludedAreas)
        _excludedAreas.Add(ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(FixAllUnshareTopologyCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();

      string options = GetOptions(initializer.IncludeGroups, initializer.UnshareLowerTopology);
      if (!string.IsNullOrEmpty(options))
        script.AppendLine(options.Trim());


      ICommandInfo commandInfo = initializer.CommandInfo;
      string text = commandInfo == null ? string.Empty : commandInfo.Name;
      string s = commandInfo == null ? string.Empty : ", " + text;

      if (_excludedAreas.Any())
      {
        // The command object receives options only when GetOptions produced some; otherwise
        // Unshare() is built with no arguments.
        script.AppendLine(string.Format("command = Unshare({0})",
                          string.IsNullOrEmpty(options) ? string.Empty : "options"));
        script.AppendLine("problemAreas = command.FindProblemAreas()");

        foreach (string area in _excludedAreas)
          script.AppendLine(string.Format("command.ExcludeProblemArea({0})", area));

        // The command name, when present, is Fix's only argument, so no comma is added.
        script.AppendLine(string.Format("result = command.Fix({0})", text));
      }
      else
      {
        script.AppendLine(string.IsNullOrEmpty(options)
          ? string.Format("result = Unshare.FindAndFix({0})", text)
          : string.Format("result = Unshare.FindAndFix(options{0})", s));
      }

      return script.ToString();
    }

    internal static string GetOptions(bool includeGroups, bool unshareLowerTopology)
    {
      var script = new System.Text.StringBuilder();
      // The & binds before &&, so this reads (not verbose and includeGroups) and
      // unshareLowerTopology: outside verbose recording, both flags at true need no options and
      // yield an empty string.
      if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord & includeGroups &&
        unshareLowerTopology)
      {
        return string.Empty;
      }

      script.AppendLine(@"options = FixUnshareOptions()");
      // Each flag line is written when recording is verbose or the flag is false; e.g.
      // includeGroups true and unshareLowerTopology false, not verbose, gives the constructor line
      // plus only the UnshareLowerTopology line.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !includeGroups)
        script.AppendLine(@"options.IncludeGroups = " + ScriptingHelper.GenerateCodeForParameter(
          includeGroups, paramName: null));

      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !unshareLowerTopology)
        script.AppendLine(@"options.UnshareLowerTopology = " + ScriptingHelper.GenerateCodeForParameter(
          unshareLowerTopology, paramName: null));

      return script.ToString().Trim();
    }
  }
}

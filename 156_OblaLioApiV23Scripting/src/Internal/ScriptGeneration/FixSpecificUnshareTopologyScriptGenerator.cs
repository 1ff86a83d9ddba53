/*
 * Records the fix-specific unshare command as script. GeneratePreScript stores the selection
 * expression for the initializer's evaluations. GenerateScript reads it and so must come after; it
 * writes any FixUnshareOptions block, a selection line and an Unshare.FixSpecific call.
 */
using System;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixSpecificUnshareTopologyCommandInitializer>;


namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FixSpecificUnshareTopologyScriptGenerator : ScriptGenerator
  {
    private string _selectionString;

    public override void GeneratePreScript(FixSpecificUnshareTopologyCommandInitializer initializer)
    {
      _selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);
    }

    public override string GenerateScript(FixSpecificUnshareTopologyCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();

      string options = GetOptions(initializer.IncludeGroups, initializer.UnshareLowerTopology);
      if (!string.IsNullOrEmpty(options))
        script.AppendLine(options.Trim());


      ICommandInfo commandInfo = initializer.CommandInfo;
      string text = commandInfo == null ? string.Empty : commandInfo.Name;
      string s = commandInfo == null ? string.Empty : ", " + text;

      // Options are written before the selection line here, the reverse of the advanced
      // force-share script; both only need to come before the call.
      script.AppendLine(string.Format("selection = {0}", _selectionString));

      // Both forms pass the command name, when present, as the last argument after selection or
      // options.
      script.AppendLine(string.IsNullOrEmpty(options)
        ? string.Format("result = Unshare.FixSpecific(selection{0})", s)
        : string.Format("result = Unshare.FixSpecific(selection, options{0})", s));

      return script.ToString();
    }

    internal static string GetOptions(bool includeGroups, bool unshareLowerTopology)
    {
      var script = new System.Text.StringBuilder();
      // Same rule as the fix-all unshare generator: outside verbose recording, includeGroups and
      // unshareLowerTopology both true yield an empty string, so no options argument is passed.
      if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord & includeGroups &&
        unshareLowerTopology)
      {
        return string.Empty;
      }

      script.AppendLine(@"options = FixUnshareOptions()");
      // Only flags that are false, or every flag when recording is verbose, get a setter line
      // after the constructor.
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

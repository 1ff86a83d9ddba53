/*
 * Records a find-and-fix of interferences as script text. GeneratePreScript renders each excluded
 * area as a selection expression into _excluded, which GenerateScript reads afterwards. The only
 * option is whether smaller bodies are cut. When that option is written, the options object is
 * passed to the command constructor or to FindAndFix.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixAllInterferenceScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllInterferencesCommandInitializer>
  {
    public override void GeneratePreScript(OblaLio.Commands.FixAllInterferencesCommandInitializer initializer) { _excluded = initializer.ExcludedAreas.Select<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>((System.Func<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>) ((p) => OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) p.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(),  default, true))).ToList<string>(); }
    
    public override string GenerateScript(OblaLio.Commands.FixAllInterferencesCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      System.Text.StringBuilder scriptBuilder = new System.Text.StringBuilder();
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      string commandName = commandInfo == null ? string.Empty : commandInfo.Name;
      System.Text.StringBuilder optionsBuilder = new System.Text.StringBuilder();
      // A false CutSmallerBodies is treated as the default and is left out unless verbose
      // recording is on, so a plain run records no options block.
      if (initializer.CutSmallerBodies || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        optionsBuilder.AppendLine(string.Format("options.CutSmallerBody = {0}", (object) OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForParameter((object) initializer.CutSmallerBodies)));
      bool hasOptions = false;
      if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
      {
        scriptBuilder.AppendLine("options = FixInterferenceOptions()");
        scriptBuilder.Append((object) optionsBuilder);
        hasOptions = true;
      }
      // With exclusions, the script builds a command object, finds its problem areas, excludes
      // each stored area and then calls Fix with the command name, or with no argument if there is
      // no command info.
      if ((_excluded != null) && (_excluded.Count > 0))
      {
        scriptBuilder.AppendLine(string.Format("command = FixInterference({0})", (object) (!hasOptions ? string.Empty : "options")));
        scriptBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string area in _excluded)
          scriptBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", (object) area));
        scriptBuilder.AppendLine(string.Format("result = command.Fix({0})", (object) commandName));
      }
      else
        scriptBuilder.AppendLine(string.Format("result = FixInterference.FindAndFix({0}{1})", (object) (!hasOptions ? string.Empty : "options"), (object) (hasOptions && commandName.Length > 0 ? ", " + commandName : commandName)));
      return scriptBuilder.ToString();
    }
    
    System.Collections.Generic.ICollection<string> _excluded;
  }
}

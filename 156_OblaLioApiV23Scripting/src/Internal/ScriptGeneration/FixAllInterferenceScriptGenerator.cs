/*
 * Records a find-and-fix-all-interferences command as script text. GeneratePreScript turns each
 * excluded area into a selection string held in _excluded, and GenerateScript reads it afterwards.
 * The script sets CutSmallerBody on a FixInterferenceOptions object only when cutting is requested
 * or verbose recording is on. It then uses either a FixInterference command with one exclusion per
 * area or a single FindAndFix call, and the command-info name goes last in both.
 */
#region Using directives
using System.Text;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for finding and fixing all interferences
  /// </summary>
  public class FixAllInterferenceScriptGenerator : ScriptGenerator<FixAllInterferencesCommandInitializer>
  {
    #region Public Properties
    #endregion

    #region ScriptGenerator overrides
    public override void GeneratePreScript(FixAllInterferencesCommandInitializer initializer)
    {
      this._excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
    }

    public override string GenerateScript(FixAllInterferencesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      StringBuilder result = new StringBuilder();

      ICommandInfo cmdInfo = initializer.CommandInfo;
      // A missing CommandInfo yields an empty name, so nothing is inserted where the name would
      // otherwise go in the generated call.
      string commandInfoString = (cmdInfo == null) ? string.Empty : cmdInfo.Name;
      StringBuilder fixInterferenceOptions = new StringBuilder();

      // There is no comparison with a default here. A true value is always written, and a false
      // value is written only in verbose mode.
      if (initializer.CutSmallerBodies || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixInterferenceOptions.AppendLine(string.Format("options.CutSmallerBody = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.CutSmallerBodies)));

      bool hasOptions = false;
      if (!string.IsNullOrEmpty(fixInterferenceOptions.ToString()))
      {
        result.AppendLine("options = FixInterferenceOptions()");
        result.Append(fixInterferenceOptions);
        hasOptions = true;
      }

      // Exclusions need the explicit command object followed by FindProblemAreas. With none
      // stored, the shorter FindAndFix form is emitted instead.
      if (this._excluded != null && this._excluded.Count > 0)
      {
        result.AppendLine(string.Format("command = FixInterference({0})", (!hasOptions) ? string.Empty : "options"));
        result.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string pa in this._excluded)
          result.AppendLine(string.Format("command.ExcludeProblemArea({0})", pa));
        result.AppendLine(string.Format("result = command.Fix({0})", commandInfoString));
      }
      else
        result.AppendLine(string.Format("result = FixInterference.FindAndFix({0}{1})", (!hasOptions) ? string.Empty : "options, ", commandInfoString));

      return result.ToString();
    }
    #endregion

    #region Data
    private ICollection<string> _excluded;
    #endregion
  }
}

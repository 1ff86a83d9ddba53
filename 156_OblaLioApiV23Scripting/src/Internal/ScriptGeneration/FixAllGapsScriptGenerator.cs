/*
 * Turns a find-and-fix-all-gaps command into recorded script text. GeneratePreScript converts each
 * excluded area into a selection-expression string and keeps the list in _excluded. GenerateScript
 * reads that list later, so the pre-script call has to run first for any exclusion to appear. The
 * script creates a FixGapsOptions object only when the angle or distance differs from its default
 * or verbose recording is on. It then either builds a command, finds problem areas and excludes
 * each stored area before fixing, or emits a single FindAndFix call.
 */
#region Using directives
using System.Text;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  using FixGapsOptions = OblaLio.Api.V23.Scripting.Commands.CommandOptions.FixGapsOptions;
  public class FixAllGapsScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<FixAllGapsCommandInitializer>
  {
    #region Public Properties
    #endregion

    #region ScriptGenerator overrides
    public override void GeneratePreScript(FixAllGapsCommandInitializer initializer)
    {      
      // Each area's points become one selection string. The third argument is true here, as in
      // most generators in this folder, while the split-edges generator passes verbose: false.
      this._excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
    }

    public override string GenerateScript(FixAllGapsCommandInitializer initializer)
    {
      // The short-circuit order matters: ScriptRecordManager is read only after ScriptingContext
      // is known to be non-null. In either failing case the method returns null and produces no
      // script.
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      StringBuilder result = new StringBuilder();
      StringBuilder fixGapsOptions = new StringBuilder();

      // Example: with Angle at its default, Distance changed and verbose off, only the Distance
      // assignment is buffered, so the options block holds that single line.
      if (!Accuracy.EqualAngles(initializer.Options.Angle, FixGapsOptions.DefaultMaxEdgeAngle) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixGapsOptions.AppendLine(string.Format("options.Angle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.Options.Angle)));
      if (!Accuracy.EqualLengths(initializer.Options.Distance, FixGapsOptions.DefaultMaxEdgeDistance) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixGapsOptions.AppendLine(string.Format("options.Distance = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Options.Distance)));

      bool hasOptions = false;
      // Assignments are buffered separately so that the FixGapsOptions() constructor line is
      // written only when at least one assignment follows it, and hasOptions then decides whether
      // the calls below receive "options".
      if (!string.IsNullOrEmpty(fixGapsOptions.ToString()))
      {
        result.AppendLine("options = FixGapsOptions()");
        result.Append(fixGapsOptions);
        hasOptions = true;
      }

      // A null or empty exclusion list falls through to the one-line FindAndFix form. Otherwise
      // the ExcludeProblemArea lines are emitted after FindProblemAreas and before Fix.
      if (this._excluded != null && this._excluded.Count > 0)
      {
        result.AppendLine(string.Format("command = FixGaps({0})", (!hasOptions) ? string.Empty : "options"));
        result.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string pa in this._excluded)
          result.AppendLine(string.Format("command.ExcludeProblemArea({0})", pa));
        result.AppendLine(string.Format("result = command.Fix()"));
      }
      else
        result.AppendLine(string.Format("result = FixGaps.FindAndFix({0})", (!hasOptions) ? string.Empty : "options"));

      return result.ToString();
    }
    #endregion

    #region Data
    private ICollection<string> _excluded;
    #endregion
  }
}

/*
 * Records a find-and-fix-all-mergeable-edges command as script text, written against the
 * FixExtraEdges script class. GeneratePreScript stores one selection string per excluded area in
 * _excluded. GenerateScript, which must run after it for exclusions to show, emits one of two
 * forms. The first is a command with FindProblemAreas and one ExcludeProblemArea per area,
 * followed by Fix; the second is a single FindAndFix call. No options object is built, and the
 * command-info name, or nothing when CommandInfo is null, is the only argument.
 */
#region Using directives
using System.Text;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for finding and fixing all mergeable edges
  /// </summary>
  public class FixAllMergeableEdgesScriptGenerator : ScriptGenerator<FixAllMergeableEdgesCommandInitializer>
  {
    #region Public Properties
    #endregion

    #region ScriptGenerator overrides
    public override void GeneratePreScript(FixAllMergeableEdgesCommandInitializer initializer)
    {
      this._excluded = initializer.ExcludedAreas.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
    }

    public override string GenerateScript(FixAllMergeableEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      StringBuilder result = new StringBuilder();

      ICommandInfo cmdInfo = initializer.CommandInfo;
      string commandInfoString = (cmdInfo == null) ? string.Empty : cmdInfo.Name;

      // A null or empty exclusion list selects the one-line FindAndFix form.
      if (this._excluded != null && this._excluded.Count > 0)
      {
        result.AppendLine("command = FixExtraEdges()");
        result.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string pa in this._excluded)
          result.AppendLine(string.Format("command.ExcludeProblemArea({0})", pa));
        result.AppendLine(string.Format("result = command.Fix({0})", commandInfoString));
      }
      else
        result.AppendLine(string.Format("result = FixExtraEdges.FindAndFix({0})", commandInfoString));

      return result.ToString();
    }
    #endregion

    #region Data
    private ICollection<string> _excluded;
    #endregion
  }
}

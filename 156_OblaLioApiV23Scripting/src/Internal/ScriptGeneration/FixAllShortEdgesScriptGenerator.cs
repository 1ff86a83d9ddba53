/*
 * Records a fix-all-short-edges command as script text in one of three forms. GeneratePreScript
 * converts each point group in initializer.Points into a selection string kept in _points.
 * GenerateScript reads that list together with FromSelection to choose the form. A MaxEdgeLength
 * option is written only when the tolerance differs from the default or verbose recording is on.
 */
#region Using directives
using System.Linq;
using System.Text;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Geometry;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for finding and fixing all short edges
  /// </summary>
  public class FixAllShortEdgesScriptGenerator : ScriptGenerator<FixAllShortEdgesCommandInitializer>
  {
    #region ScriptGenerator overrides
    public override void GeneratePreScript(FixAllShortEdgesCommandInitializer initializer)
    {
      this._points = initializer.Points.Select(p => ScriptingHelper.GenerateSelection(p.Cast<ISelectionPoint>().ToList(), null, true)).ToList();
    }

    public override string GenerateScript(FixAllShortEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      StringBuilder result = new StringBuilder();

      StringBuilder fixShortEdgesOptions = new StringBuilder();
      // Example: a tolerance equal to DefaultMaxEdgeLength with verbose off buffers nothing, so no
      // options object is created and every call below takes no options argument.
      if (!Accuracy.EqualLengths(initializer.Tolerance, FixShortEdgesOptions.DefaultMaxEdgeLength) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixShortEdgesOptions.AppendLine(string.Format("options.MaxEdgeLength = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Tolerance)));

      bool hasOptions = false;
      if (!string.IsNullOrEmpty(fixShortEdgesOptions.ToString()))
      {
        result.AppendLine("options = FixShortEdgesOptions()");
        result.Append(fixShortEdgesOptions);
        hasOptions = true;
      }

      // When not fixing from a selection, the stored groups are emitted as exclusions on a
      // FixShortEdges command after FindProblemAreas. With no stored groups, in either mode, the
      // final FindAndFix form is used.
      if (!initializer.FromSelection && this._points != null && this._points.Count > 0)
      {
        result.AppendLine(string.Format("command = FixShortEdges({0})", (!hasOptions) ? string.Empty : "options"));
        result.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string pa in this._points)
          result.AppendLine(string.Format("command.ExcludeProblemArea({0})", pa));
        result.AppendLine(string.Format("result = command.Fix()"));
      }
      else if (initializer.FromSelection && this._points != null && this._points.Count > 0)
      {
        // When fixing from a selection, the same groups are collected into a List[ISelection] and
        // passed to FixGroup. As a result, _points acts as exclusions in one branch and as fix
        // targets in the other.
        result.AppendLine("group = List[ISelection]()");
        foreach (string pa in this._points)
          result.AppendLine(string.Format("group.Add({0})", pa));

        // FixGroup receives options as a second argument, so the two call texts are written out in
        // full rather than through a format placeholder.
        if (hasOptions)
          result.AppendLine(string.Format("result = FixShortEdges.FixGroup(group, options)"));
        else
          result.AppendLine(string.Format("result = FixShortEdges.FixGroup(group)"));
      }
      else
        result.AppendLine(string.Format("result = FixShortEdges.FindAndFix({0})", (!hasOptions) ? string.Empty : "options"));

      return result.ToString();
    }
    #endregion

    #region Data
    private ICollection<string> _points;
    #endregion
  }
}

/*
 * Records a fix-all-split-edges command as script text. GeneratePreScript rewrites each excluded
 * area into a list of edge selections before turning it into a selection string in _excluded.
 * Points on nominal edges are kept as they are, and each edge point is replaced by one selection
 * point per adjacent design edge, reusing the original selection info. GenerateScript then writes
 * a FixSplitEdgesOptions block for any non-default or verbose-mode angle and length. It ends with
 * either a command carrying per-area exclusions or a FindAndFix call.
 */
#region Using directives
using System.Linq;
using System.Text;
using System.Collections.Generic;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  using IDesignEdge = OblaLio.IDesignEdge;
  /// <summary>
  /// Script generator for finding and fixing all split edges
  /// </summary>
  public class FixAllSplitEdgesScriptGenerator : ScriptGenerator<FixAllSplitEdgesCommandInitializer>
  {
    #region ScriptGenerator overrides
    public override void GeneratePreScript(FixAllSplitEdgesCommandInitializer initializer)
    {
      List<List<ISelectionPoint>> excludedEdges = new List<List<ISelectionPoint>>();
      foreach (var instanceArea in initializer.ExcludedAreas)
      {
        // Points whose target is neither an edge point nor a nominal edge pass neither filter, so
        // they are dropped from the area.
        IEnumerable<SelectionPoint> spList = instanceArea.Where(p => p.Target is IEdgePoint);
        // Nominal-edge points go first in res and the edge-point expansions are appended after
        // them, so the order within an area differs from the original point order.
        List<ISelectionPoint> res = instanceArea.Where(p => p.Target is INominalEdge).Cast<ISelectionPoint>().ToList();
        foreach (SelectionPoint sp in spList)
        {
          ICollection<IDesignEdge> adjEdges = (sp.Target as IEdgePoint).AdjacentEdges;
          // Example: an edge point with two adjacent edges adds two selection points, so an area
          // holding only that point becomes a two-edge selection.
          res.AddRange(adjEdges.Select(e => (ISelectionPoint)new OblaLio.UserInterface.SelectionPoint(e, sp.SelectionInfo)));
        }
        // An area with no qualifying points still adds an empty list, so the number of strings
        // matches the number of excluded areas.
        excludedEdges.Add(res);
      }
      // Verbose is false here, whereas most other generators in this folder pass true.
      this._excluded = excludedEdges.Select(p => ScriptingHelper.GenerateSelection(p, mode: null, verbose: false)).ToList();
    }

    public override string GenerateScript(FixAllSplitEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      StringBuilder result = new StringBuilder();
      ICommandInfo cmdInfo = initializer.CommandInfo;
      string commandInfoString = (cmdInfo == null) ? string.Empty : cmdInfo.Name;

      StringBuilder fixSplitEdgesOptions = new StringBuilder();
      // A null MinOpenAngle is written only in verbose mode, and then as None.
      if ((initializer.MinOpenAngle != null && !Accuracy.EqualAngles(initializer.MinOpenAngle.Value, FixSplitEdgesCommand.DefaultMinAngle)) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixSplitEdgesOptions.AppendLine(string.Format("options.MinEdgeAngle = {0}", (initializer.MinOpenAngle != null) ? ScriptingHelper.GenerateCodeForAngle(initializer.MinOpenAngle.Value) : "None"));
      // For a null MaxEdgeLength, the line is likewise written only in verbose mode, with None as
      // the value.
      if ((initializer.MaxEdgeLength != null && !Accuracy.EqualLengths(initializer.MaxEdgeLength.Value, FixSplitEdgesCommand.DefaultMinAngle)) || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        fixSplitEdgesOptions.AppendLine(string.Format("options.MaxEdgeLength = {0}", (initializer.MaxEdgeLength != null) ? ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength.Value) : "None"));

      bool hasOptions = false;
      if (!string.IsNullOrEmpty(fixSplitEdgesOptions.ToString()))
      {
        result.AppendLine("options = FixSplitEdgesOptions()");
        result.Append(fixSplitEdgesOptions);
        hasOptions = true;
      }

      // A null or empty exclusion list selects the single FindAndFix form.
      if (this._excluded != null && this._excluded.Count > 0)
      {
        result.AppendLine(string.Format("command = FixSplitEdges({0})", (!hasOptions) ? string.Empty : "options"));
        result.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string pa in this._excluded)
          result.AppendLine(string.Format("command.ExcludeProblemArea({0})", pa));
        result.AppendLine(string.Format("result = command.Fix({0})", commandInfoString));
      }
      else
        result.AppendLine(string.Format("result = FixSplitEdges.FindAndFix({0})", (!hasOptions) ? string.Empty : "options"));

      return result.ToString();
    }
    #endregion

    #region Data
    private ICollection<string> _excluded;
    #endregion
  }
}

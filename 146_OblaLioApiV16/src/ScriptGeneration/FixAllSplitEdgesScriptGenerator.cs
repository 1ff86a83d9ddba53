/*
 * Records a find-and-fix of split edges as script text. Before rendering each excluded area,
 * GeneratePreScript rewrites it: selected edges are kept, and selected edge points are replaced by
 * their adjacent edges, so every stored area is expressed in edges. GenerateScript reads those
 * strings from _excluded and builds an options block for minimum angle and maximum edge length. It
 * then emits either a command object with exclusions or one FindAndFix call.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixAllSplitEdgesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllSplitEdgesCommandInitializer>
  {
    public override void GeneratePreScript(OblaLio.Commands.FixAllSplitEdgesCommandInitializer initializer)
    {
      // Holds one list of selection points per excluded area, in the same order as ExcludedAreas.
      System.Collections.Generic.List<System.Collections.Generic.List<OblaLio.ISelectionPoint>> stringSelection = new System.Collections.Generic.List<System.Collections.Generic.List<OblaLio.ISelectionPoint>>();
      foreach (System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint> area in initializer.ExcludedAreas)
      {
        // edgePoints is a lazy query over the area and is enumerated by the loop below.
        System.Collections.Generic.IEnumerable<OblaLio.UserInterface.SelectionPoint> edgePoints = area.Where<OblaLio.UserInterface.SelectionPoint>((System.Func<OblaLio.UserInterface.SelectionPoint, bool>) ((p) => p.Target is OblaLio.IEdgePoint));
        // Points whose target is an edge are copied unchanged. Points whose target is neither an
        // edge nor an edge point are dropped from the area.
        System.Collections.Generic.List<OblaLio.ISelectionPoint> list = area.Where<OblaLio.UserInterface.SelectionPoint>((System.Func<OblaLio.UserInterface.SelectionPoint, bool>) ((p) => p.Target is OblaLio.INominalEdge)).Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>();
        foreach (OblaLio.UserInterface.SelectionPoint point in edgePoints)
        {
          // The as-cast cannot yield null here because edgePoints kept only edge-point targets.
          // Each edge point adds one new selection point per adjacent edge and reuses the original
          // point's selection info, so a point with three adjacent edges adds three entries.
          System.Collections.Generic.ICollection<OblaLio.IDesignEdge> adjacentEdges = (point.Target as OblaLio.IEdgePoint).AdjacentEdges;
          list.AddRange(adjacentEdges.Select<OblaLio.IDesignEdge, OblaLio.ISelectionPoint>((System.Func<OblaLio.IDesignEdge, OblaLio.ISelectionPoint>) ((e) => (OblaLio.ISelectionPoint) new OblaLio.UserInterface.SelectionPoint((OblaLio.IEvaluation) e, point.SelectionInfo))));
        }
        stringSelection.Add(list);
      }
      // Each rebuilt list becomes one selection string. An area whose points were all dropped
      // still yields an entry, rendered from an empty list.
      _excluded = stringSelection.Select<System.Collections.Generic.List<OblaLio.ISelectionPoint>, string>((System.Func<System.Collections.Generic.List<OblaLio.ISelectionPoint>, string>) ((p) => OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) p, default, false))).ToList<string>();
    }
    
    public override string GenerateScript(OblaLio.Commands.FixAllSplitEdgesCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      System.Text.StringBuilder scriptBuilder = new System.Text.StringBuilder();
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      string commandName = commandInfo == null ? string.Empty : commandInfo.Name;
      System.Text.StringBuilder optionsBuilder = new System.Text.StringBuilder();
      // MinEdgeAngle is written when a value is set and differs from the default, or in verbose
      // mode. Because && binds tighter than ||, verbose mode writes the line even when no value is
      // set, and the script then receives None.
      if (initializer.MinOpenAngle.HasValue && !OblaLio.Geometry.Accuracy.EqualAngles(initializer.MinOpenAngle.Value, OblaLio.Commands.FixSplitEdgesCommand.DefaultMinAngle) || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        optionsBuilder.AppendLine(string.Format("options.MinEdgeAngle = {0}", (object) (initializer.MinOpenAngle.HasValue ? OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForAngle(initializer.MinOpenAngle.Value) : "None")));
      // MaxEdgeLength follows the same pattern: verbose mode writes it even when no value is set,
      // giving "options.MaxEdgeLength = None".
      if (initializer.MaxEdgeLength.HasValue && !OblaLio.Geometry.Accuracy.EqualLengths(initializer.MaxEdgeLength.Value, OblaLio.Commands.FixSplitEdgesCommand.DefaultMinAngle) || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        optionsBuilder.AppendLine(string.Format("options.MaxEdgeLength = {0}", (object) (initializer.MaxEdgeLength.HasValue ? OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength.Value) : "None")));
      bool hasOptions = false;
      if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
      {
        scriptBuilder.AppendLine("options = FixSplitEdgesOptions()");
        scriptBuilder.Append((object) optionsBuilder);
        hasOptions = true;
      }
      // With exclusions, Fix receives the command name. The FindAndFix form below passes only the
      // options, for example "FindAndFix(options)" or "FindAndFix()".
      if ((_excluded != null) && (_excluded.Count > 0))
      {
        scriptBuilder.AppendLine(string.Format("command = FixSplitEdges({0})", (object) (!hasOptions ? string.Empty : "options")));
        scriptBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string excludedArea in _excluded)
          scriptBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", (object) excludedArea));
        scriptBuilder.AppendLine(string.Format("result = command.Fix({0})", (object) commandName));
      }
      else
        scriptBuilder.AppendLine(string.Format("result = FixSplitEdges.FindAndFix({0})", (object) (!hasOptions ? string.Empty : "options")));
      return scriptBuilder.ToString();
    }
    
    System.Collections.Generic.ICollection<string> _excluded;
  }
}

/*
 * Records the advanced force-share topology command as script text in two steps that must run in
 * order. GeneratePreScript turns the initializer's contact topology points that have a target into
 * a "selection = ..." line and keeps it in a field. GenerateScript later writes any options lines,
 * then that stored line, then a ForceShare.FixSpecific call, so it always reads what the last
 * GeneratePreScript produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

using ScriptGenerator = OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.AdvancedForceShareTopologyCommandInitializer>;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class AdvancedForceShareTopologyScriptGenerator : ScriptGenerator
  {
    private string selectionString;

    public override void GeneratePreScript(AdvancedForceShareTopologyCommandInitializer initializer)
    {
      ICollection<SelectionPoint> points = new List<SelectionPoint>();
      foreach (SelectionPoint edgePoint in initializer.ContactTopologies)
      {
        // Points with a null Target are dropped, so an initializer with no targeted points still
        // yields a selection line, built from an empty list.
        if (edgePoint.Target != null)
          points.Add(edgePoint);
      }

      selectionString = string.Format("selection = {0}\n",
          ScriptingHelper.GenerateSelection(points.Cast<ISelectionPoint>().ToList()));
    }

    public override string GenerateScript(AdvancedForceShareTopologyCommandInitializer initializer)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();

      string options = GetOptions(initializer.Tolerance);
      if (!string.IsNullOrEmpty(options))
        script.AppendLine(options.Trim());

      script.Append(selectionString);


      ICommandInfo commandInfo = initializer.CommandInfo;
      string text = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
      // The call names options only when GetOptions returned text; a command name, when present,
      // is appended as the last argument, e.g. FixSpecific(selection, options, Name).
      script.AppendLine(string.IsNullOrEmpty(options) ? string.Format("result = ForceShare.FixSpecific(selection{0})", text) : string.Format("result = ForceShare.FixSpecific(selection, options{0})", text));
      return script.ToString();
    }

    internal static string GetOptions(double tolerance)
    {
      System.Text.StringBuilder script = new System.Text.StringBuilder();
      // Outside verbose recording, a tolerance equal to ForceShareOptions.DeaultTolerance (by
      // Accuracy.EqualDoubles) needs no options, so nothing is emitted and FixSpecific is called
      // without them.
      if (!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord &
        Accuracy.EqualDoubles(tolerance, ForceShareOptions.DeaultTolerance))
      {
        return string.Empty;
      }

      script.AppendLine(@"options = ForceShareOptions()");
      // Reaching here means verbose recording is on or the tolerance differs, so this test always
      // holds and the tolerance line always follows the constructor line.
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
        !Accuracy.EqualDoubles(tolerance, ForceShareOptions.DeaultTolerance))
      {
        script.AppendLine(string.Format("options.Tolerance = {0}", ScriptingHelper.GenerateCodeForLength(tolerance)));
      }

      return script.ToString().Trim();
    }
  }
}

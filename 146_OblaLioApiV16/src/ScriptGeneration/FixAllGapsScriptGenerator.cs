/*
 * Records a find-and-fix of gaps as script text. GeneratePreScript converts every excluded area
 * into a selection expression and stores the results in _excluded, which GenerateScript reads, so
 * GenerateScript depends on the pre-script step having run. Option lines are collected in a
 * separate builder first, so the options object is created only when at least one option line
 * exists. No command name is passed to Fix or FindAndFix in this generator.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixAllGapsScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllGapsCommandInitializer>
  {
    /// <summary>
    /// Each area's selection points are cast to ISelectionPoint and rendered as one selection
    /// string, giving one entry per excluded area in the original order.
    /// </summary>
    public override void GeneratePreScript(OblaLio.Commands.FixAllGapsCommandInitializer initializer) { _excluded = initializer.ExcludedAreas.Select<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>((System.Func<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>) ((p) => OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) p.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(),  default, true))).ToList<string>(); }
    
    public override string GenerateScript(OblaLio.Commands.FixAllGapsCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      // Option lines go here first. Whether any exist decides if the FixGapsOptions constructor
      // line is emitted at all.
      System.Text.StringBuilder optionsBuilder = new System.Text.StringBuilder();
      // Angle is written when it differs from the default edge angle under angle accuracy, or in
      // verbose mode. Distance below follows the same rule using length accuracy.
      if (!OblaLio.Geometry.Accuracy.EqualAngles(initializer.Options.Angle, OblaLio.Api.V16.Scripting.Commands.CommandOptions.FixGapsOptions.DefaultMaxEdgeAngle) || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        optionsBuilder.AppendLine(string.Format("options.Angle = {0}", (object) OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForAngle(initializer.Options.Angle)));
      if (!OblaLio.Geometry.Accuracy.EqualLengths(initializer.Options.Distance, OblaLio.Api.V16.Scripting.Commands.CommandOptions.FixGapsOptions.DefaultMaxEdgeDistance) || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
        optionsBuilder.AppendLine(string.Format("options.Distance = {0}", (object) OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateCodeForLength(initializer.Options.Distance)));
      bool hasOptions = false;
      // Example: a non-default angle with the default distance gives "options = FixGapsOptions()",
      // then only the Angle line, and finally FindAndFix(options).
      if (!string.IsNullOrEmpty(optionsBuilder.ToString()))
      {
        stringBuilder.AppendLine("options = FixGapsOptions()");
        stringBuilder.Append((object) optionsBuilder);
        hasOptions = true;
      }
      // With exclusions, the script builds a command object, lists its problem areas, excludes
      // each stored area in turn and then calls Fix. A null or empty list falls through to
      // FindAndFix.
      if ((_excluded != null) && (_excluded.Count > 0))
      {
        stringBuilder.AppendLine(string.Format("command = FixGaps({0})", (object) (!hasOptions ? string.Empty : "options")));
        stringBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string area in _excluded)
          stringBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", (object) area));
        stringBuilder.AppendLine(string.Format("result = command.Fix()", System.Array.Empty<object>()));
      }
      else
        stringBuilder.AppendLine(string.Format("result = FixGaps.FindAndFix({0})", (object) (!hasOptions ? string.Empty : "options")));
      return stringBuilder.ToString();
    }
    
    System.Collections.Generic.ICollection<string> _excluded;
  }
}

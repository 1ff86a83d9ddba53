/*
 * Records a find-and-fix of duplicate faces as script text. GeneratePreScript turns each excluded
 * area of the initializer into a selection expression and keeps the list in _excluded.
 * GenerateScript reads that list later, so the pre-script step has to run first for exclusions to
 * be recorded. The output takes one of three shapes: a multi-step command object when areas are
 * excluded, or otherwise a single FindAndFix call with or without an options object.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixAllDuplicateFacesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllDuplicateFacesCommandInitializer>
  {
    /// <summary>
    /// Each excluded area is a collection of selection points. It is cast to ISelectionPoint,
    /// copied to a list and rendered as one selection string, so _excluded holds one string per
    /// area in the same order as ExcludedAreas.
    /// </summary>
    public override void GeneratePreScript(OblaLio.Commands.FixAllDuplicateFacesCommandInitializer initializer) { _excluded = initializer.ExcludedAreas.Select<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>((System.Func<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>) ((p) => OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) p.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(),  default, true))).ToList<string>(); }
    
    public override string GenerateScript(OblaLio.Commands.FixAllDuplicateFacesCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      string commandName = commandInfo == null ? string.Empty : commandInfo.Name;
      // commandNameArgument carries a leading comma so that it can follow options: a command named
      // X gives "FindAndFix(options, X)". Without command info, both strings are empty.
      string commandNameArgument = commandInfo == null ? string.Empty : ", " + commandName;
      bool hasOptions = false;
      // Options are written only when MaxGap differs from the default within length accuracy, or
      // when verbose recording asks for every value. hasOptions then makes the later calls pass
      // options.
      if (!OblaLio.Geometry.Accuracy.EqualLengths(initializer.MaxGap, OblaLio.Api.V16.Scripting.Commands.CommandOptions.FixDuplicateFacesOptions.DefaultMaxGapDistance) || OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
      {
        stringBuilder.AppendLine("options = FixDuplicateFacesOptions()");
        stringBuilder.AppendLine(string.Format("options.MaxGap = {0}", (object) initializer.MaxGap));
        hasOptions = true;
      }
      // A null _excluded (the pre-script never ran) and an empty one both fall through to the
      // single FindAndFix forms below.
      if ((_excluded != null) && (_excluded.Count > 0))
      {
        stringBuilder.AppendLine(string.Format("command = FixDuplicateFaces({0})", (object) (hasOptions ? "options" : string.Empty)));
        stringBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string area in _excluded)
          stringBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", (object) area));
        stringBuilder.AppendLine(string.Format("result = command.Fix({0})", (object) commandName));
      }
      else if (hasOptions)
        stringBuilder.AppendLine(string.Format("result = FixDuplicateFaces.FindAndFix(options{0})", (object) commandNameArgument));
      else
        stringBuilder.AppendLine(string.Format("result = FixDuplicateFaces.FindAndFix({0})", (object) commandName));
      return stringBuilder.ToString();
    }
    
    System.Collections.Generic.ICollection<string> _excluded;
  }
}

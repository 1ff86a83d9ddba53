/*
 * Records a fix of mergeable edges as script text using FixExtraEdges calls. GeneratePreScript
 * stores one selection expression per excluded area in _excluded. GenerateScript then emits either
 * a command object carrying those exclusions or a single FindAndFix call. No options are recorded,
 * and the command name is passed to Fix or FindAndFix when command info exists.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixAllMergeableEdgesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixAllMergeableEdgesCommandInitializer>
  {
    public override void GeneratePreScript(OblaLio.Commands.FixAllMergeableEdgesCommandInitializer initializer) { _excluded = initializer.ExcludedAreas.Select<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>((System.Func<System.Collections.Generic.ICollection<OblaLio.UserInterface.SelectionPoint>, string>) ((p) => OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) p.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(),  default, true))).ToList<string>(); }
    
    public override string GenerateScript(OblaLio.Commands.FixAllMergeableEdgesCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      string commandName = commandInfo == null ? string.Empty : commandInfo.Name;
      // A null or empty _excluded gives the one-line form. For example, name X with no exclusions
      // gives "result = FixExtraEdges.FindAndFix(X)", and no command info gives "FindAndFix()".
      if ((_excluded != null) && (_excluded.Count > 0))
      {
        stringBuilder.AppendLine("command = FixExtraEdges()");
        stringBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (string area in _excluded)
          stringBuilder.AppendLine(string.Format("command.ExcludeProblemArea({0})", (object) area));
        stringBuilder.AppendLine(string.Format("result = command.Fix({0})", (object) commandName));
      }
      else
        stringBuilder.AppendLine(string.Format("result = FixExtraEdges.FindAndFix({0})", (object) commandName));
      return stringBuilder.ToString();
    }
    
    /// <summary>
    /// Filled by GeneratePreScript and null until that method has run.
    /// </summary>
    System.Collections.Generic.ICollection<string> _excluded;
  }
}

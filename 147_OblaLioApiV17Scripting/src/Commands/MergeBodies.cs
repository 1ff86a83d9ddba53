/*
 * Merges the nominal bodies in a selection by running the core merge-bodies command in the active
 * window's root context. The abort-on-error and make-independent flags come from the options, and
 * the command's outcome is wrapped with the command info.
 */
#pragma warning disable 1591
using OblaLio.Api.V17.Scripting.Selection;

namespace OblaLio.Api.V17.Scripting.Commands
{
  using Commands;
  using OblaLio.Commands.Script;
  using System.Collections.Generic;
  using UserInterface;
  using MergeBodiesCommandInitializer = OblaLio.Commands.MergeBodiesCommandInitializer;

  public class MergeBodies
  {
    private MergeBodies() { }
      
    public static CommandResults.MergeBodiesResult Execute(Selection.ISelection targetSel, CommandOptions.MergeBodiesOptions options, ICommandInfo info = null)
    {
      info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

      var targets = new List<SelectionPoint>();
      // A null or empty selection yields an empty target list instead of an exception, and
      // non-body items are skipped. The command still runs with no targets.
      if (targetSel != null && targetSel.GetEvaluations().Count > 0)
      {
        foreach (var item in targetSel.GetEvaluations())
        {
          var body = item as OblaLio.INominalBody;
          if (body != null)
          {
            targets.Add(new SelectionPoint(body));
          }
        }
      }

      return new CommandResults.MergeBodiesResult(
        new MergeBodiesCommandInitializer(
          InteractionWindow.ActiveWindow.RootContext, targets, new OblaLio.CommandResults(), options.AbortOnError, options.CanMakeIndependent, info).Execute(), info);
    }
  }
}
#pragma warning restore 1591

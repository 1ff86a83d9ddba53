/*
 * Merges the nominal bodies found in a script selection by handing them to the application's
 * merge-bodies command. Execute turns each body evaluation into a selection point, then runs a
 * command initializer built with those points and the abort and independence flags from the
 * options. The initializer's outcome is wrapped as the script-level result.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class MergeBodies
    {
        private MergeBodies()
        {
        }

        public static CommandResult Execute(ISelection targetSel, MergeBodiesOptions options, ICommandInfo commandInfo = null)
        {
            ICollection<SelectionPoint> points = new List<SelectionPoint>();
            // A null selection or one with no evaluations leaves the point list empty, and the
            // command still runs.
            if (targetSel != null && targetSel.GetEvaluations().Count > 0)
            {
                foreach (var eval in targetSel.GetEvaluations())
                {
                    // Only evaluations that are nominal bodies become points; any other evaluation
                    // kind in the selection is dropped without notice.
                    if (eval is INominalBody)
                        points.Add(new SelectionPoint(eval as INominalBody, null));
                }
            }

            // The command runs against the root context of the window that is active at call time.
            CommandInitializer i = new MergeBodiesCommandInitializer(InteractionWindow.ActiveWindow.RootContext, points, new OblaLio.CommandResults(), options.AbortOnError, options.CanMakeIndependent, commandInfo);
            return new CommandResult(i.Execute());
        }
    }
}

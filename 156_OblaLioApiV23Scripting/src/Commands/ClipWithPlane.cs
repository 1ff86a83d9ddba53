/*
 * Runs a plane clip from a script: the first datum found in the selection, the active window and
 * the caller's command info go to a command initializer, whose outcome is wrapped in a
 * CommandResult.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class ClipWithPlane
    {
        //! <parameter>selection</parameter>
        //! <parameter copy="CommandInfo"/>
        //! <feature feature="V241_API_COMMANDS_CLIPWITHPLANE">
        //! <returns type="CommandResult" />
        //! </feature>
        public static CommandResult Execute(ISelection selection, ICommandInfo commandInfo = null)
        {
            // Items that are not datums are skipped; if there are none, datum is null and is
            // passed on unchecked.
            IDatum datum = selection.GetEvaluations().OfType<IDatum>().FirstOrDefault();
            var cmd = new ClipWithPlaneCommandInitializer(InteractionWindow.ActiveWindow, datum, commandInfo);
            return new CommandResult(cmd.Execute());
        }
    }
}

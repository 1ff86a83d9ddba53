using System;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Exposes scripting commands under the cut feature.
    /// </summary>
    public class Cut
    {
        //Cannot construct static class
        private Cut()
        {
        }

        /// <summary>
        /// Cuts the selection to the current system clipboard.
        /// </summary>
        /// <param name="selection">Selection of <see cref="Body"/> objects to Cut.</param>
        public static CommandResult ToClipboard(ISelection selection)
        {
            bool ans = false;
            var objects = selection.GetEvaluations().ToList();

            // The cut command takes its objects from the root context selection, so that selection
            // must be set before the command is built.
            ScriptHelper.ExecuteScriptOnMainThread(
                () => ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection = objects);
            var comm = new CutToClipboardCommand(
                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, false, null);
            try
            {
                ans = Session.Current.ExecuteCommand(comm);
            }
            catch (ArgumentException ae)
            {
                throw ae;
            }
            catch (Exception e)
            {
                // Errors that do not wrap an ArgumentException are swallowed and the result
                // reports false.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }

            return new CommandResult(ans);
        }

    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Exposes scripting commands under the copy feature.
    /// </summary>
    public class Copy
    {
        //Cannot construct static class
        private Copy() {}

        /// <summary>
        /// Copies the selection to the current system clipboard.
        /// </summary>
        /// <param name="selection">Selection of <see cref="Body"/> objects to copy.</param>
        public static CommandResult ToClipboard(ISelection selection)
        {
            bool ans = false;
            var objects = selection.GetEvaluations().ToList();

            // The selection has to be set on the main thread, since it belongs to the window's
            // root context.
            ScriptHelper.ExecuteScriptOnMainThread(()=> ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection=objects);
            // The evaluations are read again from the selection rather than reusing objects, so
            // two lists are built.
            CopyToClipboardCommand comm = new CopyToClipboardCommand(((IHasRootContext) InteractionWindow.ActiveWindow).RootContext, selection.GetEvaluations().ToList(), new List<IEvaluation>(), false);
            try
            {
                ans = Session.Current.ExecuteCommand(comm);
            }
            catch (ArgumentException ae)
            {
                // ArgumentExceptions pass straight back to the script.
                throw ae;
            }
            catch (Exception e)
            {
                // Other exceptions are dropped unless they wrap an ArgumentException, so a failed
                // copy returns false rather than throwing.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }
            return new CommandResult(ans);
        }
       
    }
}

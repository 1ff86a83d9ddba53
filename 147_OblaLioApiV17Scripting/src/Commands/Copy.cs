using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Static entry point for copying a selection to the clipboard.
    /// </summary>
    public class Copy
    {
        private Copy()
        {
        }

        /// <summary>
        /// Copies the selection to the clipboard.
        /// </summary>
        /// <param name="selection">Disposition of the selection</param>
        /// <returns>Result object contains whether the command was executed or not</returns>
        ///<exception cref="System.ArgumentException">System.ArgumentException if part is not a design part.  
        ///Copy can only be performed from a design part.</exception>
		///<exception cref="System.InvalidOperationException">System.InvalidOperationException will be
        ///thrown if this method is accessed from anything but the UI thread</exception>
        public static CommandResult ToClipboard(ISelection selection)
        {
            bool commandExecuted = false;
            List<IEvaluation> objects = selection.GetEvaluations().ToList();

            // Setting the window selection must run on the main thread; the copy command is then
            // built from the same evaluations.
            ScriptHelper.ExecuteScriptOnMainThread<ICollection<IEvaluation>>(() =>
            {
                ((InteractionWindow.ActiveWindow as IHasRootContext).RootContext as IHasSelection).Selection = objects;
                return objects;
            });

            // Empty second list and false flag are passed as they stand; the selection is read
            // again rather than reusing objects.
            CopyToClipboardCommand copyCommand = new CopyToClipboardCommand(
                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                selection.GetEvaluations().ToList(),
                new List<IEvaluation>(),
                false);

            try
            {
                // Argument errors are rethrown, including ones wrapped as inner exceptions; any
                // other failure is swallowed and reported as false.
                commandExecuted = Session.Current.ExecuteCommand(copyCommand);
            }
            catch (ArgumentException e)
            {
                // Rethrowing the caught variable resets its stack trace to this method.
                throw e;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException) { throw e.InnerException; }
            }

            return new CommandResult(commandExecuted);
        }
    }
}

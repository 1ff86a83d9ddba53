using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using System.Linq;
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Static script entry point that copies the selection to the application clipboard.
    /// </summary>
    public class Copy
    {
        /// <summary>
        /// Private constructor: only the static method is meant to be used.
        /// </summary>
        private Copy(){}

        /// <summary>
        /// Copys objects to clipboard
        /// </summary>
        /// <param name="selection">A collection of mesh, sketch item, or datum/line intersection points to be copied to OblaLio's application clipboard</param>
        /// <returns>The result of the command.</returns>
        /// <examples>
        /// <para><strong>Script Recording:</strong></para>
        /// <code language="SSC">NO SCRIPT RECORDING AVAILABLE</code>
        /// </examples>
        public static CommandResult ToClipboard(ISelection selection)
        {
            // Stays false if the command throws anything other than an argument exception, since
            // those are swallowed below.
            bool executed = false;

            //convert selection to evaluation object list variable and store it
            List<IEvaluation> objects = selection.GetEvaluations().ToList();

            //trying to set the selection manager to what is being selected
            ScriptHelper.ExecuteScriptOnMainThread(() => InteractionWindow.ActiveWindow.RootContext.Selection = objects);
            // The selection is evaluated a second time here; the UI selection set above is not
            // what the command copies.
            CopyToClipboardCommand copy = new CopyToClipboardCommand(InteractionWindow.ActiveWindow.RootContext, selection.GetEvaluations().ToList(), new List<IEvaluation>(), false);

            //meant to catch .Net specific exception
            try
            {
                executed = Session.Current.ExecuteCommand(copy);
            }
            catch (System.ArgumentException e)
            {
                // Argument exceptions are passed straight to the script caller.
                throw e;
            }
            catch (System.Exception e)
            {
                // A wrapped argument exception is unwrapped; any other exception is swallowed and
                // the call returns false.
                if (e.InnerException is System.ArgumentException)
                    throw e.InnerException;
            }

            // Never null; false means nothing was copied or an error other than an argument
            // exception occurred.
            return new CommandResult(executed);
        }
    }
}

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
    /// Static script entry point that cuts the selection to the application clipboard.
    /// </summary>
    public class Cut
    {
        /// <summary>
        /// Private constructor: only the static method is meant to be used.
        /// </summary>
        private Cut(){}

        /// <summary>
        /// Cuts objects to clipboard
        /// </summary>
        /// <param name="selection">Cuts a collection of mesh, sketch item, or datum/line intersection points to OblaLio's application clipboard</param>
        /// <returns>The result of the command.</returns>
        /// <examples>
        /// <para><strong>Script Recording:</strong></para>
        /// <code language="SSC">NO SCRIPT RECORDING AVAILABLE</code>
        /// </examples>
        public static CommandResult ToClipboard(ISelection selection)
        {
            // Stays false when the command throws something other than an argument exception.
            bool executed = false;

            //convert selection to evaluation object list variable and store it 
            List<IEvaluation> objects = selection.GetEvaluations().ToList();

            //trying to set the selection manager to what is being selected
            ScriptHelper.ExecuteScriptOnMainThread(() => InteractionWindow.ActiveWindow.RootContext.Selection = objects);
            // The command gets no object list and works from the root context's selection, so the
            // selection set on the main thread above must come first.
            ICommand cut = new CutToClipboardCommand(InteractionWindow.ActiveWindow.RootContext, false, null);

            //meant to catch .Net specific exception
            try
            {
                // Removal and the clipboard write happen as one command execution.
                executed = Session.Current.ExecuteCommand(cut);
            }
            catch(System.ArgumentException e)
            {
                // Argument exceptions reach the script caller unchanged.
                throw e;
            }
            catch (System.Exception e)
            {
                // A wrapped argument exception is unwrapped; everything else is swallowed and the
                // result reports false.
                if (e.InnerException is System.ArgumentException)
                    throw e.InnerException;
            }

            // False means nothing was cut or a non-argument error was swallowed.
            return new CommandResult(executed);
        }
    }
}

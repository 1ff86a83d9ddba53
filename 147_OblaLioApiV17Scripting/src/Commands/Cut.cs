using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Static entry point for cutting a selection to the clipboard.
    /// </summary>
    public class Cut
    {
        private Cut() { }

        /// <summary>
        /// Cuts the selection to the clipboard. An object which is wholly owned by another object will not be selectable for individual cut
        /// </summary>
        /// <param name="selection">Disposition of the selection</param>
        /// <returns>Result of the execution of the command. If the command was unsuccessful, the cause can be found inside.</returns>
        ///<exception cref="System.ArgumentException">System.ArgumentException if part is not a design part.  
        ///Cut must be performed from a design part and the selected objects must not
        ///be wholly owned.</exception>
		///<exception cref="System.InvalidOperationException">System.InvalidOperationException will be
        ///thrown if this method is accessed from anything but the UI thread</exception>
        public static CommandResult ToClipboard(ISelection selection)
        {
            bool commandExecuted = false;
            List<IEvaluation> objects = System.Linq.Enumerable.ToList(selection.GetEvaluations());

            // The cut command takes no object list; it acts on the window selection, so this
            // assignment must happen first.
            ScriptHelper.ExecuteScriptOnMainThread<ICollection<IEvaluation>>(() =>
            {
                ((InteractionWindow.ActiveWindow as IHasRootContext).RootContext as IHasSelection).Selection = objects;
                return objects;
            });

            // The cut command reads the root context's current selection set just above.
            CutToClipboardCommand cutCommand = new CutToClipboardCommand(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, false, null);
            try
            {
                commandExecuted = Session.Current.ExecuteCommand(cutCommand);
            }
            catch (ArgumentException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Argument errors surface to the script; other failures return false.
                if (e.InnerException is ArgumentException) { throw e.InnerException; }
            }

            return new CommandResult(commandExecuted);
        }
    }
}

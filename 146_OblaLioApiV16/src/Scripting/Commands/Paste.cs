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
    /// Static script entry point that pastes the application clipboard into the active window.
    /// </summary>
    public class Paste
    {
        /// <summary>
        /// Private constructor: only the static method is meant to be used.
        /// </summary>
        private Paste(){}

        /// <summary>
        /// Pastes the application clipboard contents into active context
        /// </summary>
        /// <returns>The result of the command.</returns>
        public static CommandResult FromClipboard()
        {
            // Stays false if the paste fails with an exception that is swallowed below.
            bool executed = false;

            //Get the objects from clipboard and store it in objects
            var objects = ScriptHelper.ExecuteScriptOnMainThread<ICollection<object>>(() => ClipboardHelper.GetObjectsFromClipboard(false));
            //creates the paste command from the clipboard objects
            PasteFromClipboardCommand paste = new PasteFromClipboardCommand(InteractionWindow.ActiveWindow, objects, false);

            //meant to catch .Net specific exception
            try
            {
                // The clipboard is read on the main thread before this; the command itself runs
                // through the session.
                executed = Session.Current.ExecuteCommand(paste);
            }
            catch (System.ArgumentException e)
            {
                // Argument exceptions are rethrown to the script.
                throw e;
            }
            catch (System.Exception e)
            {
                // Only a wrapped argument exception is unwrapped; other exceptions are swallowed
                // and the result reports false.
                if (e.InnerException is System.ArgumentException)
                    throw e.InnerException;
            }

            //Throw the results back the the user, create the Commandresult type.
            return new PasteResult(executed, executed ? PasteFromClipboardCommand.LastPastedObjects : new List<OblaLio.IEvaluation>());
        }

    }
}

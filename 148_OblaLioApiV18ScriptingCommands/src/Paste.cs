using System;
using System.Collections.Generic;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.UserInterface;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Exposes scripting commands under the Paste feature.
    /// </summary>
    public class Paste
    {
        //Cannot construct static class
        private Paste() {}

        /// <summary>
        /// Pastes the object(s) currently on the clipboard into the current document.
        /// </summary>
        public static PasteResult FromClipboard()
        {
            bool ans = false;

            // Reading the clipboard has to happen on the main thread, so the objects are fetched
            // there and then handed to the command.
            ICollection<object> items = ScriptHelper.ExecuteScriptOnMainThread(()=>ClipboardHelper.GetObjectsFromClipboard(false));
            PasteFromClipboardCommand comm = new PasteFromClipboardCommand(InteractionWindow.ActiveWindow,items,false);
            try
            {
                ans = Session.Current.ExecuteCommand(comm);
            }
            catch (ArgumentException ae)
            {
                //pass ArgumentExceptions back to client
                throw ae;
            }
            catch (Exception e)
            {
                // Any other failure that does not wrap an ArgumentException is swallowed, and the
                // result then reports false.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }
            // The new objects are read from a static holder after execution, so they are only
            // read when this paste succeeded.
            var commandInfo = new TempCommandInfo();

            if (ans)
                commandInfo.Update(PasteFromClipboardCommand.LastPastedObjects, new List<IEvaluation>(), new List<IEvaluation>(), null);

            return new PasteResult(ans, commandInfo);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject.V1;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Commands
{
    public class Paste
    {
        private Paste()
        {
        }

		/// <summary>
		/// Pastes whatever is on the clipboard.
		/// </summary>
		/// <returns>Result of the validity of the command and information about the pasted objects.</returns>
		///<exception cref="System.InvalidOperationException">System.InvalidOperationException will be
        ///thrown if this method is accessed from anything but the UI thread</exception>
		public static PasteResult FromClipboard()
        {
            bool result = false;
            // Clipboard objects are read on the main thread; the paste command itself runs
            // afterwards on the calling thread.
            ICollection<object> targets = ScriptHelper.ExecuteScriptOnMainThread<ICollection<object>>(() => { return ClipboardHelper.GetObjectsFromClipboard(false); });
            PasteFromClipboardCommand command = new PasteFromClipboardCommand(InteractionWindow.ActiveWindow, targets, false);
            try
            {
                result = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
            }
            catch (ArgumentException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                // Non-argument failures are swallowed, leaving result false.
                if (e.InnerException is ArgumentException) { throw e.InnerException; }
            }

            TempCommandInfo info = new TempCommandInfo();
            // Pasted objects are taken from a static on the command class, so they are read only
            // when this paste succeeded; a failed paste reports no objects.
            if (result)
                info.Update(PasteFromClipboardCommand.LastPastedObjects, new List<IEvaluation>(), new List<IEvaluation>(), null);

            return new PasteResult(result, info); 
        }
    }
}

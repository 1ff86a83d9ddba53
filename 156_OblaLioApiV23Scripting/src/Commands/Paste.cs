using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Paste the contents of the system clipboard into the active part or window.
    /// </summary>
    /// <example>
    /// <para>The example below pastes graphics into the active part as a new component.</para>
    /// <code language="python">
    /// <![CDATA[
    /// Paste.FromClipboard()
    /// ]]>
    /// </code>
    /// </example>
    /// <since>21.2</since>
    public class Paste
    {
        /// <summary>
        /// Private constructor: Paste only exposes static script entry points.
        /// </summary>
        private Paste()
        {
        }

        /// <summary>
        /// (Ctrl+V) Paste the contents of the system clipboard into the active part or window.
        /// </summary>
        /// <returns><see cref="PasteResult"/></returns>
        public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.PasteResult FromClipboard()
        {
            bool cmdSuccess = false;
            // The clipboard is read on the main thread, and its contents are fetched before the
            // command is built.
            ICollection<object> copiedItems = ScriptHelper.ExecuteAllOnMainThread(() =>
            {
                return ClipboardHelper.GetObjectsFromClipboard(false);
            });
            // The paste goes into the active window at the moment the command is created.
            var cmd = new PasteFromClipboardCommand(UserInterface.InteractionWindow.ActiveWindow, copiedItems, false);

            try
            {
                cmdSuccess = UserInterface.Session.Current.ExecuteCommand(cmd);
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Only argument errors, direct or wrapped once, reach the script. Other failures
                // leave cmdSuccess false.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }

            // Collects the objects created by the paste so the result can expose them to the
            // script; they are read from a static holder, so only when this paste succeeded.
            OblaLio.Commands.ScriptObject.V1.TempCommandInfo info = new OblaLio.Commands.ScriptObject.V1.TempCommandInfo();
            if (cmdSuccess)
                info.Update(PasteFromClipboardCommand.LastPastedObjects as ICollection<IEvaluation>, new List<IEvaluation>(), new List<IEvaluation>(), null);

            return new CommandResults.PasteResult(cmdSuccess, info);
        }
    }
}

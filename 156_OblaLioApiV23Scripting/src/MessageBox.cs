/*
 * Offers script code four Show overloads. Each wraps System.Windows.Forms.MessageBox.Show in a
 * delegate passed to ScriptHelper.ExecuteAllOnMainThread, then returns the dialog result converted
 * to the scripting DialogResult with GetExternal.
 */
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.UserInterface;
using System.Windows.Forms;
using DialogResult = OblaLio.Api.V23.Scripting.Helpers.DialogResult;
using MessageBoxIcon = OblaLio.Api.V23.Scripting.Helpers.MessageBoxIcon;

namespace OblaLio.Api.V23.Scripting
{
    public static class MessageBox
    {
        public static DialogResult Show(string message)
        {
             return ScriptHelper.ExecuteAllOnMainThread(
                () => System.Windows.Forms.MessageBox.Show(message).GetExternal());
        }

        public static DialogResult Show(string message, string caption)
        {
            return ScriptHelper.ExecuteAllOnMainThread(
                () => System.Windows.Forms.MessageBox.Show(message, caption).GetExternal());
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
             return ScriptHelper.ExecuteAllOnMainThread(
                () => System.Windows.Forms.MessageBox.Show(message, caption, buttons.GetInternal()).GetExternal());
        }

        /// <summary>
        /// The button and icon conversions run inside the delegate, so an unmapped value throws
        /// ArgumentOutOfRangeException there, before any dialog is shown.
        /// </summary>
        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
             return ScriptHelper.ExecuteAllOnMainThread(
                () => System.Windows.Forms.MessageBox.Show(message, caption, buttons.GetInternal(), icon.GetExteranl()).GetExternal());
        }
    }
}

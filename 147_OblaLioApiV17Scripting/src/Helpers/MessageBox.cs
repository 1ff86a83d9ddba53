/*
 * Lets scripts show message boxes using the API's own button, icon and result types, converting
 * them to and from the System.Windows.Forms enums around each call. Each Show overload converts
 * its buttons and icon to the Forms types and calls the Forms dialog inside a lambda. The lambda
 * also converts the dialog result back, and the overload returns whatever
 * ScriptHelper.ExecuteAllOnMainThread returns for it. The helper classes are switch tables
 * covering five icons and five button sets, and they throw ArgumentOutOfRangeException for any
 * other value.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.Api.V17.Scripting.Helpers
{
    /// <summary>
    /// Both methods share one name and differ only in the direction they convert, which is chosen
    /// by the argument's type.
    /// </summary>
    internal static class MessageBoxIconHelper
    {
        public static MessageBoxIcon GetExteranl(this global::System.Windows.Forms.MessageBoxIcon icon)
        {
            switch (icon)
            {
                // Forms also defines Error, Stop, Warning and Information with the same underlying
                // values as Hand, Exclamation and Asterisk, so those names land on these cases
                // too.
                case global::System.Windows.Forms.MessageBoxIcon.None: return MessageBoxIcon.None;
                case global::System.Windows.Forms.MessageBoxIcon.Hand: return MessageBoxIcon.Hand;
                case global::System.Windows.Forms.MessageBoxIcon.Question: return MessageBoxIcon.Question;
                case global::System.Windows.Forms.MessageBoxIcon.Exclamation: return MessageBoxIcon.Exclamation;
                case global::System.Windows.Forms.MessageBoxIcon.Asterisk: return MessageBoxIcon.Asterisk;
                default: throw new ArgumentOutOfRangeException("icon", icon, null);
            }
        }

        public static global::System.Windows.Forms.MessageBoxIcon GetExteranl(this MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.None: return global::System.Windows.Forms.MessageBoxIcon.None;
                case MessageBoxIcon.Hand: return global::System.Windows.Forms.MessageBoxIcon.Hand;
                case MessageBoxIcon.Question: return global::System.Windows.Forms.MessageBoxIcon.Question;
                case MessageBoxIcon.Exclamation: return global::System.Windows.Forms.MessageBoxIcon.Exclamation;
                case MessageBoxIcon.Asterisk: return global::System.Windows.Forms.MessageBoxIcon.Asterisk;
                default: throw new ArgumentOutOfRangeException("icon", icon, null);
            }
        }
    }

    internal static class MessageBoxButtonHelper
    {
        /// <summary>
        /// The conversion runs inside the Show lambda before the Forms dialog is called, so an
        /// unmapped value throws and no dialog is shown.
        /// </summary>
        public static global::System.Windows.Forms.MessageBoxButtons GetInternal(this MessageBoxButtons result)
        {
            switch (result)
            {
                case MessageBoxButtons.OK: return global::System.Windows.Forms.MessageBoxButtons.OK;
                case MessageBoxButtons.OKCancel: return global::System.Windows.Forms.MessageBoxButtons.OKCancel;
                case MessageBoxButtons.AbortRetryIgnore: return global::System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore;
                case MessageBoxButtons.YesNo: return global::System.Windows.Forms.MessageBoxButtons.YesNo;
                case MessageBoxButtons.YesNoCancel: return global::System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                default: throw new ArgumentOutOfRangeException("result", result, null);
            }
        }

        /// <summary>
        /// Only the five listed sets map back; other Forms values, such as RetryCancel, have no
        /// case and throw.
        /// </summary>
        public static MessageBoxButtons GetExternal(this global::System.Windows.Forms.MessageBoxButtons result)
        {
            switch (result)
            {
                case global::System.Windows.Forms.MessageBoxButtons.OK: return MessageBoxButtons.OK;
                case global::System.Windows.Forms.MessageBoxButtons.OKCancel: return MessageBoxButtons.OKCancel;
                case global::System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore: return MessageBoxButtons.AbortRetryIgnore;
                case global::System.Windows.Forms.MessageBoxButtons.YesNo: return MessageBoxButtons.YesNo;
                case global::System.Windows.Forms.MessageBoxButtons.YesNoCancel: return MessageBoxButtons.YesNoCancel;
                default: throw new ArgumentOutOfRangeException("result", result, null);
            }
        }
    }

    public static class MessageBox
    {
        public static DialogResult Show(string message)
        {
            // The standard Forms defaults apply here: no caption, an OK button and no icon.
            return global::OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => global::System.Windows.Forms.MessageBox.Show(message).GetExternal());
        }

        public static DialogResult Show(string message, string caption)
        {
            return global::OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => global::System.Windows.Forms.MessageBox.Show(message, caption).GetExternal());
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            return global::OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => global::System.Windows.Forms.MessageBox.Show(message, caption, buttons.GetInternal()).GetExternal());
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The icon is converted by the GetExteranl overload that takes the script-side enum
            // and returns the Forms enum.
            return global::OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(() => global::System.Windows.Forms.MessageBox.Show(message, caption, buttons.GetInternal(), icon.GetExteranl()).GetExternal());
        }
    }
}

/*
 * Converts icons between the scripting MessageBoxIcon enum and the Windows Forms MessageBoxIcon
 * enum. Both methods are named GetExteranl and are told apart only by the type of the extended
 * value. Five members, None, Hand, Question, Exclamation and Asterisk, map by name, and any other
 * value throws ArgumentOutOfRangeException.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    internal static class MessageBoxIconHelper
    {
        /// <summary>
        /// Windows Forms Error and Stop share Hand's value, Warning shares Exclamation's and
        /// Information shares Asterisk's, so those names land in the matching cases rather than the
        /// default.
        /// </summary>
        public static MessageBoxIcon GetExteranl(this System.Windows.Forms.MessageBoxIcon icon)
        {
            switch (icon)
            {
                case System.Windows.Forms.MessageBoxIcon.None:
                    return MessageBoxIcon.None;
                case System.Windows.Forms.MessageBoxIcon.Hand:
                    return MessageBoxIcon.Hand;
                case System.Windows.Forms.MessageBoxIcon.Question:
                    return MessageBoxIcon.Question;
                case System.Windows.Forms.MessageBoxIcon.Exclamation:
                    return MessageBoxIcon.Exclamation;
                case System.Windows.Forms.MessageBoxIcon.Asterisk:
                    return MessageBoxIcon.Asterisk;
                default:
                    throw new ArgumentOutOfRangeException(nameof(icon), icon, null);
            }
        }

        /// <summary>
        /// This direction supplies the icon argument that MessageBox passes to the Windows Forms
        /// dialog.
        /// </summary>
        public static System.Windows.Forms.MessageBoxIcon GetExteranl(this MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.None:
                    return System.Windows.Forms.MessageBoxIcon.None;
                case MessageBoxIcon.Hand:
                    return System.Windows.Forms.MessageBoxIcon.Hand;
                case MessageBoxIcon.Question:
                    return System.Windows.Forms.MessageBoxIcon.Question;
                case MessageBoxIcon.Exclamation:
                    return System.Windows.Forms.MessageBoxIcon.Exclamation;
                case MessageBoxIcon.Asterisk:
                    return System.Windows.Forms.MessageBoxIcon.Asterisk;
                default:
                    throw new ArgumentOutOfRangeException(nameof(icon), icon, null);
            }
        }
    }
}

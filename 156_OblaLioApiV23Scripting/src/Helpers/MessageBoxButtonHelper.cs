using System;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    internal static class MessageBoxButtonHelper
    {
        /// <summary>
        /// Converts script button sets to Windows Forms button sets; RetryCancel and any value not
        /// listed throw.
        /// </summary>
        public static System.Windows.Forms.MessageBoxButtons GetInternal(this Api.V23.Scripting.MessageBoxButtons result)
        {
            switch (result)
            {
                case Api.V23.Scripting.MessageBoxButtons.OK:
                    return System.Windows.Forms.MessageBoxButtons.OK;
                case Api.V23.Scripting.MessageBoxButtons.OKCancel:
                    return System.Windows.Forms.MessageBoxButtons.OKCancel;
                case Api.V23.Scripting.MessageBoxButtons.AbortRetryIgnore:
                    return System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore;
                case Api.V23.Scripting.MessageBoxButtons.YesNo:
                    return System.Windows.Forms.MessageBoxButtons.YesNo;
                case Api.V23.Scripting.MessageBoxButtons.YesNoCancel:
                    return System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }
        }

        /// <summary>
        /// Reverse of GetInternal over the same five button sets, so the two directions stay
        /// symmetric.
        /// </summary>
        public static Api.V23.Scripting.MessageBoxButtons GetExternal(this System.Windows.Forms.MessageBoxButtons result)
        {
            switch (result)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    return Api.V23.Scripting.MessageBoxButtons.OK;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    return Api.V23.Scripting.MessageBoxButtons.OKCancel;
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    return Api.V23.Scripting.MessageBoxButtons.AbortRetryIgnore;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    return Api.V23.Scripting.MessageBoxButtons.YesNo;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    return Api.V23.Scripting.MessageBoxButtons.YesNoCancel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }
        }
    }
}

/*
 * Converts between the scripting API's MessageBoxButtons enum and the Windows Forms
 * MessageBoxButtons enum in both directions as extension methods, pairing members by name. Only
 * OK, OKCancel, AbortRetryIgnore, YesNo and YesNoCancel are mapped, and every other value throws
 * ArgumentOutOfRangeException. The two switches must therefore be kept in step when a member is
 * added on either side.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Helpers
{
    internal static class MessageBoxButtonHelper
    {
        /// <summary>
        /// Used by MessageBox before showing a dialog; an integer cast to the enum that matches no
        /// listed member reaches the default branch.
        /// </summary>
        public static System.Windows.Forms.MessageBoxButtons GetInternal(this global::OblaLio.Api.V23.Scripting.MessageBoxButtons result)
        {
            switch (result)
            {
                case global::OblaLio.Api.V23.Scripting.MessageBoxButtons.OK:
                    return System.Windows.Forms.MessageBoxButtons.OK;
                case global::OblaLio.Api.V23.Scripting.MessageBoxButtons.OKCancel:
                    return System.Windows.Forms.MessageBoxButtons.OKCancel;
                case global::OblaLio.Api.V23.Scripting.MessageBoxButtons.AbortRetryIgnore:
                    return System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore;
                case global::OblaLio.Api.V23.Scripting.MessageBoxButtons.YesNo:
                    return System.Windows.Forms.MessageBoxButtons.YesNo;
                case global::OblaLio.Api.V23.Scripting.MessageBoxButtons.YesNoCancel:
                    return System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }
        }

        /// <summary>
        /// Windows Forms also defines RetryCancel, which has no case here and therefore throws
        /// instead of converting.
        /// </summary>
        public static global::OblaLio.Api.V23.Scripting.MessageBoxButtons GetExternal(this System.Windows.Forms.MessageBoxButtons result)
        {
            switch (result)
            {
                case System.Windows.Forms.MessageBoxButtons.OK:
                    return global::OblaLio.Api.V23.Scripting.MessageBoxButtons.OK;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    return global::OblaLio.Api.V23.Scripting.MessageBoxButtons.OKCancel;
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    return global::OblaLio.Api.V23.Scripting.MessageBoxButtons.AbortRetryIgnore;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    return global::OblaLio.Api.V23.Scripting.MessageBoxButtons.YesNo;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    return global::OblaLio.Api.V23.Scripting.MessageBoxButtons.YesNoCancel;
                default:
                    throw new ArgumentOutOfRangeException(nameof(result), result, null);
            }
        }
    }
}

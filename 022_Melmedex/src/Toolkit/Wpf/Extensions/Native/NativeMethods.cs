using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace Melmedex.Toolkit.Wpf.Extensions.Native
{
    /// <summary>
    /// The Win32 and COM functions the extensions call.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Gets the cursor position in physical screen pixels (user32 GetCursorPos).
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetCursorPos(ref NativePoint point);

        /// <summary>
        /// Translates a virtual key and keyboard state to Unicode characters (user32 ToUnicode); returns the
        /// number of characters written, -1 for a dead key, 0 for none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ToUnicode")]
        internal static extern int ConvertToUnicode(uint virtualKey, uint scanCode, byte[] keyState,
            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, int bufferSize, uint flags);

        /// <summary>
        /// Gets the running object table (ole32 GetRunningObjectTable).
        /// </summary>
        [DllImport("ole32.dll")]
        internal static extern int GetRunningObjectTable(int reserved, out IRunningObjectTable runningObjectTable);

        /// <summary>
        /// Creates a bind context (ole32 CreateBindCtx).
        /// </summary>
        [DllImport("ole32.dll")]
        internal static extern int CreateBindCtx(int reserved, out IBindCtx bindContext);
    }
}

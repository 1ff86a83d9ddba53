using System.Diagnostics;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Debug and tracing utilities for AddView operations
    /// </summary>
    public static class AddViewDebug
    {
        /// <summary>
        /// Calls compile away unless the ADDVIEW_DEBUG symbol is defined.
        /// </summary>
        [Conditional("ADDVIEW_DEBUG")]
        internal static void WriteLine()
        {
        }
        [Conditional("ADDVIEW_DEBUG")]
        internal static void WriteLine(string message)
        {
        }
    }
}

/*
 * Imports a native COM logger: callers can ask get_CanLogMessage whether a WBLoggerSeverity would
 * be logged before building a message, then send severity, context and message text as BSTRs
 * through LogMessage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport]
    [Guid("9b53209f-163c-435a-889d-3a5a6fe66af6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBLogger
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new bool get_CanLogMessage([In] WBLoggerSeverity severity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        new void LogMessage([In] WBLoggerSeverity severity, [In][MarshalAs(UnmanagedType.BStr)] string context, [In][MarshalAs(UnmanagedType.BStr)] string message);
    }
}

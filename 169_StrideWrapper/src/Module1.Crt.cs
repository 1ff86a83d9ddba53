using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The C runtime's stream calls that write the Stride journal (msvcrt; Mono maps it to libc).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Returns null when the file cannot be opened.
    /// </summary>
    [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _iobuf* fopen(sbyte* filename, sbyte* mode);

    [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fputs(sbyte* str, _iobuf* stream);

    /// <summary>
    /// Invalidates the stream even when it returns an error. Do not close the same stream twice.
    /// </summary>
    [DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int fclose(_iobuf* stream);
}

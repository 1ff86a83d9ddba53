using System;

namespace Melmedex.Common.Interop.GBACore
{
    /// <summary>
    /// Defines the signature for a callback function that can be set to retrieve the query executed in the Query Engine.
    /// This callback is only called for outermost IGBAQuery objects, and not for sub queries.
    /// </summary>
    [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public delegate void QueryResultCallbackDelegate(uint first, uint second, uint commandId,
        IntPtr pvResultCallbackArg);
}

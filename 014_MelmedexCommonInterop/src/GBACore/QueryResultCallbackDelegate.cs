/*
 * Callback type for query results, called through an unmanaged function pointer.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Uses Cdecl and a one-byte bool return; keep the delegate referenced for as long as native
    /// code holds it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    public delegate bool QueryResultCallbackDelegate([MarshalAs(UnmanagedType.Interface)] IGBAQueryableEntity queryableEntity, [MarshalAs(UnmanagedType.IUnknown)] object arg);
}

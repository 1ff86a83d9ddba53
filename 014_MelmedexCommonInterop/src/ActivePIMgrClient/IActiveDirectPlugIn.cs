/*
 * Describes one entry handed out by IActiveDirectPIMgr or by an IActiveDirectPlugInColl, exposing
 * read-only Name, ID and PlugIn properties. Each getter is an InternalCall, so every property
 * access goes back to the unmanaged object and nothing is cached on the managed side.
 */
namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [global::System.Runtime.InteropServices.Guid("cd547742-51f4-428c-93b5-dcd0efd871ed")]
    public interface IActiveDirectPlugIn
    {
        /// <summary>
        /// The returned BSTR is copied into a managed string, and the marshaler frees the unmanaged
        /// copy, so the caller owns only the managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.InteropServices.DispId(1)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(2)]
        uint ID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            get;
        }
        
        /// <summary>
        /// PlugIn comes back as a bare IUnknown typed as object; casting it to a specific COM
        /// interface makes the runtime call QueryInterface, and the cast throws
        /// InvalidCastException if that interface is not supported.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        object PlugIn
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.InteropServices.DispId(4)]
            get;
        }
        
    }
}

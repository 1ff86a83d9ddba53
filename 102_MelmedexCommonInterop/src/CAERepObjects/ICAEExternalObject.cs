/*
 * An IUnknown-based COM interface with a read-only Name, a read-write FileSource and a read-only
 * XML string, all marshalled as BSTRs.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("053b68b1-cff0-4626-9031-aec8e01577ab")]
    public interface ICAEExternalObject
    {
        /// <summary>
        /// Without DispIds, the slots follow accessor order: Name get, FileSource get, FileSource
        /// set, then XML get. Reordering these lines would shift every later call.
        /// </summary>
        string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

        string FileSource { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

        string XML { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }

    }
}

/*
 * Binds a read-only view onto an existing COM object with the IID above, callable through its
 * vtable or late-bound through IDispatch. Elem and Count are scalar getters. GetLKey and GetKey
 * each take one int index and pass it straight to the COM object. GetElementSurfaceLoadValues
 * returns a nested IElementSurfaceLoadValues object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IElementSurfaceLoad Interface</summary>
    [Guid("3B6922EC-EB14-41ED-9D38-9AE8A588A11D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IElementSurfaceLoad
    {
        [DispId(1)]
        int Elem
        {
            // InternalCall means the getter body comes from the runtime's COM binding, not from
            // managed code.
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int GetLKey([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int GetKey([In] int index);

        /// <summary>
        /// The returned interface pointer is wrapped by the runtime, so the caller gets an
        /// IElementSurfaceLoadValues it can read further.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementSurfaceLoadValues GetElementSurfaceLoadValues([In] int index);
    }
}

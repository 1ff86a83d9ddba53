/*
 * Exposes a native growable list of VARIANT items with a count, indexed read, clear, append and
 * remove-at-index. No member carries a DispId, and the slots follow declaration order. Items cross
 * as VARIANTs, so managed callers get and pass plain objects whose runtime types come from the
 * marshaler's VARIANT conversion.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("4866d65c-60f3-488a-bd1c-c8685d4fdcbb")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEVector
    {
        /// <summary>
        /// The count is an unsigned 32-bit value, so converting it to int for loops needs care
        /// above int.MaxValue.
        /// </summary>
        uint Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// UnmanagedType.Struct on an object means VARIANT, and the marshaler converts the returned
        /// VARIANT into a managed object. The native side decides the valid index range and the
        /// base index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object get_Item([System.Runtime.InteropServices.In] uint lNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clear();
        /// <summary>
        /// The managed object is converted to a VARIANT before the call. A type the marshaler
        /// cannot express as a VARIANT throws before the native add runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void add([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object item);
        /// <summary>
        /// The index crosses as an unsigned 32-bit value. An index the native list rejects comes
        /// back as an exception from its failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void removeAt([System.Runtime.InteropServices.In] uint index);
    }
}

/*
 * Declares a COM interface over a reference manager keyed by 64-bit ids, for equivalence checks
 * and for reading part ids and reference types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("6ed7ba5c-0a64-4ceb-82e4-04eeafc6b8c8")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReferenceManagerCOMWrapper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void areEquivalent([In] ulong left_id, [In] ulong right_id);

        /// <summary>
        /// The two IntPtr arguments are raw addresses passed without marshaling. The caller owns
        /// the memory behind them and must keep it valid for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void fillDsPartIdAndOrReference(
          [In] ulong id,
          [In] IntPtr ds_part_id_to_fill,
          [In] IntPtr ds_reference_to_fill);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferencePartId([In] ulong id, [In] ref int part_id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceType([In] ulong id, [In] ref idlDSLibrary.DSRefType reference_type);
    }
}

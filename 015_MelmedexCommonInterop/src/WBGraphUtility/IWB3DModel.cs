/*
 * Declares a dual COM interface that loads a file from a path, writes all selections to a file,
 * selects an item by name and clears the selection. Being dual, it can be called through the
 * vtable or late-bound through the DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    [ComImport, Guid("1E58B508-2278-40B7-B73C-365B84A00E98"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWB3DModel
    {
        /// <summary>
        /// The path is marshaled as a BSTR that the interop layer allocates for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void LoadStrideFile([In, MarshalAs(UnmanagedType.BStr)] string filePathwayIn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void DumpAllSelections([In, MarshalAs(UnmanagedType.BStr)] string filePathwayIn);
        /// <summary>
        /// With no MarshalAs attribute, the bool crosses COM interop as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void SelectItemByName([In, MarshalAs(UnmanagedType.BStr)] string partNameIn, [In] bool showStatusIn);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void ClearSelectedItems();
    }
}
